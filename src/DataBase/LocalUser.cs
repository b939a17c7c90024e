/*
 * Row shape for a locally stored user record, keyed by LocalId, which the store assigns on insert
 * because of AutoIncrement; IsLogin holds a logged-in flag.
 */
using FenneVio.Droid.DAL;

namespace FenneVio.Droid.DataBase
{
    public class LocalUser
    {
        [PrimaryKey, AutoIncrement]
        public int LocalId { get; set; }
        public long StockCode { get; set; }
        public string BourseCode { get; set; }
        public string SHName { get; set; }
        public string SHSurName { get; set; }
        public long? ShStockNumber { get; set; }
        public string Gender { get; set; }
        public string SHUserPassword { get; set; }
        public string SHEMail { get; set; }
        public bool IsLogin { get; set; }
    }
}
