namespace FenneVio.Droid.Result
{
    /// <summary>
    /// رابط نتیجه
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IResult<T>
    {
        /// <summary>
        /// کد نتیجه
        /// </summary>
        int ResultStatusCode { get; set; }

        /// <summary>
        /// توصیف قابل نمایش نتیجه
        /// </summary>
        string ReasonPhrase { get; set; }

        /// <summary>
        /// تیکت
        /// </summary>
        string Ticket { get; set; }

        /// <summary>
        /// مقدار در صورت موفقیت آمیز بودن
        /// </summary>
        T Data { get; set; }
    }
}
