/*
 * Table row of app and company configuration: identifiers, URLs, contact and credential strings,
 * update status with a download link for each platform, and an expiry flag.
 */
using FenneVio.Droid.DAL;

namespace FenneVio.Droid.DataBase
{
    public class LocalSetting
    {
        [PrimaryKey]
        [AutoIncrement]
        public int LocalId { get; set; }

        public int AppId { get; set; }

        public int AppType { get; set; }

        public string CompanyName { get; set; }

        public string CompanySiteUrl { get; set; }

        public string CompanyWSUrl { get; set; }

        public string CompanyTell { get; set; }

        public string CompanySign { get; set; }

        public string CompanyInsCode { get; set; }

        public string CompanyLocalSystem { get; set; }

        public string CompanyTsetmcUsername { get; set; }

        /// <summary>
        /// Flow is held as a byte, so it can only take values from 0 to 255.
        /// </summary>
        public byte Flow { get; set; }

        public string CompanyTsetmcPassword { get; set; }

        public int AndroidUpdateStatus { get; set; }

        public string AndroidDownloadUrl { get; set; }

        public int IosUpdateStatus { get; set; }

        public string IosDownloadUrl { get; set; }

        /// <summary>
        /// Non-nullable, so it is false on a new instance until set.
        /// </summary>
        public bool IsExpire { get; set; }

    }

}
