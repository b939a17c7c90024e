namespace FenneVio.Droid.Result
{
    /// <summary>
    /// کد نتایج
    /// </summary>
    public enum ResultStatusCodes
    {
        /// <summary>
        /// با موفقیت انجام شد
        /// </summary>
        OK=1,
        /// <summary>
        /// نام کاربری یا کلمه عبور سفیدر است
        /// </summary>
        InvalidUsernameOrPassword=2,
        /// <summary>
        /// حساب کاربری فعال نیست
        /// </summary>
        InactiveAccount=3,
        /// <summary>
        /// حساب کاربری منقضی شده است
        /// </summary>
        AccountExpired=4,
        /// <summary>
        /// دسترسی به عملیات مورد نظر برای کاربر فعلی امکان پذیر نیست
        /// </summary>
        Forbidden=5,
        /// <summary>
        /// کلید سرویس نویسی نادرست است
        /// </summary>
        InvalidApiKey=6,
        /// <summary>
        /// تیکت مشخص نشده است
        /// </summary>
        NullTicket=7,
        /// <summary>
        /// تیکت معتبر نیست
        /// </summary>
        TicketNotValid=8,
        /// <summary>
        /// تیکت منقضی شده است
        /// </summary>
        TicketExpired=9,
        /// <summary>
        /// در لاگین مجدد خطا رخ داده است
        /// </summary>
        ReloginError=10,
        /// <summary>
        /// خطای ناشناخته رخ داده است
        /// </summary>
        UnknownError=11,
        /// <summary>
        /// شماره کاربری ذکر شده معتبر نیست
        /// </summary>
        InvalidUserId=12,
        /// <summary>
        /// نام موجودیت (جدول) نامعتبر است
        /// </summary>
        InvalidTableName = 13,
        /// <summary>
        /// مقدار شناسه کاربر مشخص نشده است
        /// </summary>
        NullUserId= 14,
        /// <summary>
        /// مقدار مشخص نشده است
        /// </summary>
        NullValue=15,
        /// <summary>
        /// ورود کاربر نامعتبر است
        /// </summary>
        InvalidLoginUser=16,

        /// <summary>
        /// کلمه عبور فعلی اشتباه است
        /// </summary>
        InvalidOldPassword=17,       

        /// <summary>
        /// مقدار شناسه عضو نامعتبر است
        /// </summary>
        InvalidItemId=18,

        /// <summary>
        /// قبل از انجام عملیات مربوطه آن را انجام دهید
        /// </summary>
        BeforeDone=19,

        /// <summary>
        /// تاریخ نامعتبر است
        /// </summary>
        InvalidDate=20,

        /// <summary>
        /// تعداد نامعتبر است
        /// </summary>
        InvalidCount = 21,

        /// <summary>
        /// پارامتر نامعتبر است
        /// </summary>
        InvalidParameter = 22,

        /// <summary>
        /// پست الکترونیک ارسال نشده است
        /// </summary>
        MailNotSent=23,

        /// <summary>
        /// کاربر برنامه معتبر نیست
        /// </summary>
        InvalidApplication=24,

        /// <summary>
        /// مجوز بهره برداری از برنا به پایان رسیده است
        /// </summary>
        ApplicationExpired=25,

        /// <summary>
        /// مقدار مشخص نشده است
        /// </summary>
        NullParameter=26,

        /// <summary>
        /// شناسه جلسه نامعتبر است
        /// </summary>
        InvalidSessionId=27,

        /// <summary>
        /// مقدار شناسه جلسه مشخص نشده است
        /// </summary>
        NullSessionId = 28,

        /// <summary>
        /// سریال نامعتبر است
        /// </summary>
        InvalidSerial=29,

        /// <summary>
        /// مقدار سریال مشخص نشده است
        /// </summary>
        NullSerial = 30,

        /// <summary>
        /// کد تایید نادرست است
        /// </summary>
        InvalidCode=31,

        /// <summary>
        /// مقدار نام کاربری نامعتبر است
        /// </summary>
        InvalidUsername = 32,

        /// <summary>
        /// مقدار کلمه عبور نامعتبر است
        /// </summary>
        InvalidPassword = 33,

        /// <summary>
        /// نشانی صفحه نامعتبر است
        /// </summary>
        InvalidUserUrl=51,

        /// <summary>
        /// نام کاربری یا نشانی صفحه تکراری است
        /// </summary>
        RepetitiveUsername=52,

        /// <summary>
        /// از سقف تعداد صفحه کاربر گذشته اید
        /// </summary>
        PageCountLimit=53,

        /// <summary>
        /// متن خبر مشخص نشده است
        /// </summary>
        NullNewsText=101,

        /// <summary>
        /// خطا در دریافت خبر
        /// </summary>
        ErrorInGetNewsData=102,

        /// <summary>
        /// شناسه خبر نامعتبر است
        /// </summary>
        InvalidNewsId=103,

        /// <summary>
        /// تاریخ خبر نامعتبر است
        /// </summary>
        InvalidNewsDate = 104,

        /// <summary>
        /// متن نظر مشخص نشده است
        /// </summary>
        NullCommentText=151,

        /// <summary>
        /// خطا در دریافت نظر
        /// </summary>
        ErrorInGetCommentData=152,

        /// <summary>
        /// شناسه نظر نامعتبر است 
        /// </summary>
        InvalidCommentId=153,

        /// <summary>
        /// شماره دنبال نامعتبر است
        /// </summary>
        InvalidFollowId=201,

        /// <summary>
        /// شناسه آلبوم نامعتبر است
        /// </summary>
        InvalidAlbumId=251,

        /// <summary>
        /// شماره تصویر نامعتبر است
        /// </summary>
        InvalidImageId=301,

        /// <summary>
        /// تصویر مشخص نشده است
        /// </summary>
        NullImage=302,

        /// <summary>
        /// شماره همراه و پست الکترونیک مشخص نشده است
        /// </summary>
        NullMobileAndEmail=351,

        /// <summary>
        /// شماره همراه تکراری است
        /// </summary>
        RepetitiveMobile=352,

        /// <summary>
        /// پست الکترونیک تکراری است
        /// </summary>
        RepetitiveEmail=353,

        /// <summary>
        /// شماره همراه و پست الکترونیک تکراری هستند
        /// </summary>
        RepetitiveMobileAndEmail=354,

        /// <summary>
        /// تصویر از قبل تائید شده است
        /// </summary>
        ImageConfirmed=355,

        /// <summary>
        /// شماره همراه تائید نشده است
        /// </summary>
        MobileNotConfirmed=356,

        /// <summary>
        /// پست الکترونیک تائید نشده است
        /// </summary>
        EmailNotConfirmed=357,

        /// <summary>
        /// شماره همراه یا پست الکترونیک نامعتبر است
        /// </summary>
        NullMobileOrEmail=358,

        /// <summary>
        /// کد بازنشانی کلمه عبور نامعتبر است
        /// </summary>
        InvalidResetPasswordCode=359,

        /// <summary>
        /// شماره پیام در دسترس نمی باشد
        /// </summary>
        InvalidMessageId=401,

        /// <summary>
        /// کاربر در پایگاه داده اجتماعی وجود ندارد
        /// </summary>
        SocialUserNotExists=451,

        /// <summary>
        /// به روز رسانی در دسترس نمی باشد
        /// </summary>
        NoUpdate=452,

        /// <summary>
        /// کاربر بابت بروز خطا مجاز به ادامه همکاری با سامانه برنا نمی باشد
        /// </summary>
        NoSupport=453,

        /// <summary>
        /// به روز رسانی اجباری
        /// </summary>
        UpdateRequired=454,

        /// <summary>
        /// امکان به روز رسانی سامانه به نسخه جدید وجود دارد
        /// </summary>
        UpdateRecommended=455,
            
        /// <summary>
        /// امکان به روز رسانی سامانه به نسخه جدید وجود دارد ولی با تغییراتی جزئی
        /// </summary>
        UpdateMinorChanges=456,

        /// <summary>
        /// داده های کاربر در پایگاه داده وجود ندارد
        /// </summary>
        SocialUserDataNotExists=457,

        /// <summary>
        /// کاربر صفحه شخصی دارد
        /// </summary>
        SocialUserHasPage=458,

        /// <summary>
        /// نام کاربری و کلمه عبور مشخص نشده است
        /// </summary>
        NullUsernameAndPassword = 10001,

        /// <summary>
        /// نام کاربری مشخص نشده است
        /// </summary>
        NullUsername = 10002,

        /// <summary>
        /// کلمه عبور مشخص نشده است
        /// </summary>
        NullPassword = 10003,

        /// <summary>
        /// شماره فرستنده مشخص نشده است
        /// </summary>
        NullFrom = 10004,

        /// <summary>
        /// شماره فرستنده نامعتبر است
        /// </summary>
        InvalidFrom = 10005,

        /// <summary>
        /// دسترسی به سرویس با خطا مواجه شده است
        /// </summary>
        ServiceAccessFailure = 10006,

        /// <summary>
        /// خطای در دسترس نبودن پارامتر
        /// </summary>
        EmptyParameter = 10007,

        /// <summary>
        /// خطا در پارامتر
        /// </summary>
        BadParameter = 10008,

        /// <summary>
        /// شما برای فرستنده تایین شده بیش از سقف مجاز ارسال پیامک دارید
        /// </summary>
        TooManySMS = 10009,

        /// <summary>
        /// عدم موجودی اعتبار
        /// </summary>
        CreditError = 100010,

        /// <summary>
        /// شماره تلفن همراه نادرست است
        /// </summary>
        InvalidMobile = 100011,

        /// <summary>
        /// تعداد پیامک برای ارسال نامعتبر است
        /// </summary>
        InvalidMessagesCount = 100012,

        /// <summary>
        /// شماره تلفن مشخص نشده است
        /// </summary>
        NullMobile = 100013,

        /// <summary>
        /// متن پیامک حاوی کلمات فیلتر شده است
        /// </summary>
        TextIsFilter = 100014,

        /// <summary>
        /// قالب فایل اکسل نا معتبر است
        /// </summary>
        InvalidExcelFormat = 100015,

        /// <summary>
        /// ستون های فایل اکسل باید نوع متن داشته باشند
        /// </summary>
        ExcelColumnsFormatMustText = 100016,

        /// <summary>
        /// فایل اکسل باید دارای حداقل دو ستون متن و موبایل باشد
        /// </summary>
        ExcelMustHaveTextAndMobileColumns = 100017,

        /// <summary>
        /// شما دسترسی به استفاده از متن دینامیک برای گروه های تبلیغاتی را ندارید
        /// </summary>
        DynamicTextNoAccessForAdsGroups = 100018,

        /// <summary>
        /// تاریخ ارسال باید حداقل ده دقیقه در آینده باشد و تاریخ معتبر باشد
        /// </summary>
        BadDate = 100019,

        /// <summary>
        /// طول متن معتبر نمی باشد
        /// </summary>
        InvalidTextLength = 100020,

        /// <summary>
        /// The values are not one continuous sequence: 10051–10057 sit below 100010–100024, and
        /// InvalidContactId is 1101. Match them by value, never by order or range.
        /// </summary>
        InvalidPageId = 100021,
        PageNotFound = 100022,
        HasNotSMSVIPService = 100023,
        HasNotSMSVIPChanel = 100024,
        LowPrice = 10051,
        BankError = 10052,
        TransactionBeforeFinished = 10053,
        BuyerError = 10054,
        InvalidSaleNumber = 10055,
        ConflictPrice = 10056,
        InvalidPaymentIdentifier = 10057,
        InvalidContactId = 1101
    }
}
