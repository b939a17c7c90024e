/*
 * Pairs a call's payload, typed by T, with its status code, reason phrase and ticket.
 */
namespace FenneVio.Droid.Result
{
    /// <summary>
    /// نتیجه هر فراخوانی سرویس
    /// </summary>
    public class BaseResult<T> : IResult<T>
    {
        public int ResultStatusCode { get; set; }
        public string ReasonPhrase { get; set; }
        public string Ticket { get; set; }
        public T Data { get; set; }
    }
}
