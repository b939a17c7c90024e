/*
 * Record type for one stored row with an auto-incremented LocalId key and sixteen other
 * properties, all strings.
 */
using FenneVio.Droid.DAL;


namespace FenneVio.Droid.DataBase
{
    public class LocalTSETMCInfo
    {
        [PrimaryKey, AutoIncrement]
        public int LocalId { get; set; }
        public string LVal18AFC { get; set; } // neme namad
        public string DEven { get; set; }//tarikh
        public string ZTotTran { get; set; } //  tedad moamalat
        public string QTotTran5J { get; set; } //hajm moamalat
        public string QTotCap { get; set; } //arzeshe moamalat
        public string InsCode { get; set; }
        public string LVal30 { get; set; }
        /// <summary>
        /// The values from here on are strings, so any arithmetic on them needs parsing first.
        /// </summary>
        public string PClosing { get; set; } 
        public string PDrCotVal { get; set; }
        public string PriceChange { get; set; }
        public string PriceMin { get; set; }
        public string PriceMax { get; set; }
        public string PriceFirst { get; set; }
        public string PriceYesterday { get; set; }
        public string Last { get; set; }
        public string HEven {get;set;}
    }
}
