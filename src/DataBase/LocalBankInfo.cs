/*
 * Record type for one row of bank details; its LocalId key is marked PrimaryKey and AutoIncrement,
 * and its eight other properties are plain strings with no format rules here.
 */
using FenneVio.Droid.DAL;

namespace FenneVio.Droid.DataBase
{
    public class LocalBankInfo
    {
        [PrimaryKey, AutoIncrement]
        public int LocalId { get; set; }
        public string BankName { get; set; }
        public string ATName { get; set; }//bank normal name
        public string SHAcountNumber { get; set; }
        public string SHBranchBankName { get; set; }
        public string SHBranchBankCode { get; set; }
        public string StateName { get; set; }
        public string SHBankCity { get; set; }
        public string SHBankVillage { get; set; }


    }

}
