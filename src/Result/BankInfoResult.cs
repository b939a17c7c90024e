using FenneVio.Droid.DataBase;

namespace FenneVio.Droid.Result
{
    public class BankInfoResult
    {
        public LocalBankInfo BankInfoData { get; set; }
    }
}
