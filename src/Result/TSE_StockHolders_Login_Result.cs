namespace FenneVio.Droid.Result
{
    /// <summary>
    /// The holder that a login returns.
    /// </summary>
    public class TSE_StockHolders_Login_Result
    {
        public long StockCode { get; set; }
        public string BourseCode { get; set; }
        public string SHName { get; set; }
        public string SHSurName { get; set; }
        public long? ShStockNumber { get; set; }
        public string Gender { get; set; }
        public string SHUserPassword { get; set; }
        public string SHEMail { get; set; }
    }
}
