namespace FenneVio.Droid.Result
{
    /// <summary>
    /// The bank change request that is posted as JSON.
    /// </summary>
    public class ChangeBankInfo
    {
        public int BankId { get; set; }
        public string BankName { get; set; }
        public string AccountNumber { get; set; }
        public string Mobile { get; set; }
    }
}
