/*
 * Table row for one cardex entry, with a generated LocalId key, a nullable decimal amount,
 * nullable long Income and Outgo values, and its document date kept as text.
 */
using FenneVio.Droid.DAL;

namespace FenneVio.Droid.DataBase
{
    public class LocalTotalCardex
    {
        [PrimaryKey]
        [AutoIncrement]
        public int LocalId { get; set; }

        public string PortFolioType { get; set; }

        public int CntId { get; set; }

        public string TRNS_DOC_CODE { get; set; }

        public string Description { get; set; }

        public decimal? Amnt { get; set; }

        public string TRNS_DOC_DATE { get; set; }

        public long? Income { get; set; }

        public long? Outgo { get; set; }

    }
}
