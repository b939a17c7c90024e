namespace FenneVio.Droid.Result
{
    /// <summary>
    /// Client-side status codes. The network codes are negative so they can't collide with the
    /// positive server codes in ResultStatusCodes.
    /// </summary>
    public enum AppResultStatusCodes
    {
        /// <summary>
        /// هیچ ارتباط شبکه در دسترس مهیا نمی باشد
        /// </summary>
        NoNetworkConnection=-1,
        /// <summary>
        /// خطا ارتباط شبکه موجود
        /// </summary>
        NetworkConnectionException = -2,
        /// <summary>
        /// رفع خطا آدرس
        /// </summary>
        ResolveURLException =-3
    }
}
