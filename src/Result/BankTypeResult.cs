using System.Collections.Generic;
using FenneVio.Droid.DataBase;

namespace FenneVio.Droid.Result
{
    public class BankTypeResult
    {
        public List<LocalBankType> Data { get; set; }
    }
}
