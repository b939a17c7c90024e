/*
 * Table row for LocalPersonalInfo: an auto-numbered LocalId key, a required numeric StockCode, and
 * mostly string fields, with nullable dates, numbers and flags for values that may be missing.
 */
using FenneVio.Droid.DAL;
using System;

namespace FenneVio.Droid.DataBase
{
    public class LocalPersonalInfo
    {

        /// <summary>
        /// PrimaryKey and AutoIncrement mark LocalId as the generated row key, unlike StockCode,
        /// which is a plain column.
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        public int LocalId { get; set; }

        public long StockCode { get; set; }
        public string BourseCode { get; set; }
        public string SHName { get; set; }
        public string SHSurName { get; set; }
        public string SHFatherName { get; set; }
        /// <summary>
        /// Nullable, so a missing date is stored as null rather than as DateTime.MinValue.
        /// </summary>
        public DateTime? SHBirthDate { get; set; }
        public string SHPassNo { get; set; }
        public string SHPassLocation { get; set; }
        public long? SHStockNumber { get; set; }
        public string SHTelNumber { get; set; }
        public string SHMobileNumber { get; set; }
        public string SHFaxNumber { get; set; }
        public string SHPostBoxCode { get; set; }
        public string SHPostalCode { get; set; }
        public string SHNationalCode { get; set; }
        public string SHAddress { get; set; }
        public string SHAdvocateName { get; set; }
        public DateTime? SHAdvocacyDate { get; set; }
        public string SHAdvocacyNumber { get; set; }
        /// <summary>
        /// Nullable flag, so null means unset and is distinct from false.
        /// </summary>
        public bool? SHGender { get; set; }
        public short? SHType { get; set; }
        public string SHPasSerNo { get; set; }
        public string SHEmail { get; set; }
        public string SHManName { get; set; }
        public string SHCoName { get; set; }
        public string SHApNo { get; set; }
        public DateTime? SHRegDate { get; set; }


    }
}
