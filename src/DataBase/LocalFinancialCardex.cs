/*
 * One locally stored financial cardex row: LocalId is the local auto key, and the other fields
 * hold caption text, dates kept as strings and nullable decimal amounts.
 */
using FenneVio.Droid.DAL;

namespace FenneVio.Droid.DataBase
{
    public class LocalFinancialCardex
    {
        [PrimaryKey]
        [AutoIncrement]
        public int LocalId { get; set; }
        public string CardexType { get; set; }
        public string Caption { get; set; }
        public string RunDate { get; set; }
        public decimal? bed { get; set; }
        public decimal? Bes { get; set; }
        public decimal? Rem { get; set; }
        public string ProfitRCVDate { get; set; }
        public string PayReason { get; set; }
    }
}
