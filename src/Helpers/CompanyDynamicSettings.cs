/*
 * Loads the company's runtime settings from the single local settings record when constructed.
 * Each new instance reads the database again.
 */
using System;
using Newtonsoft.Json;
using FenneVio.Droid.Core;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using FenneVio.Droid.DataBase;
namespace FenneVio.Droid.Helpers
{
    public class CompanyDynamicSettings
    {
        #region begin
        public int CompanyAppId;
        public long InsCode;
        public string TSETMCUsername;
        public string TSETMCPassword;
        public byte Flow;
        public string CompanyWSUrl;
        #endregion
        #region ctor
        public CompanyDynamicSettings()
        {
            var localSetting = LocalSettingDatabase.GetOne();
            // With no stored record, every field keeps its default value: zeros, and null for the
            // strings.
            if (localSetting == null)
                return;
            CompanyAppId = localSetting.AppId;
            // CompanyInsCode must hold a number that fits in a long. Convert.ToInt64 throws
            // otherwise.
            InsCode = Convert.ToInt64(localSetting.CompanyInsCode);
            TSETMCUsername = localSetting.CompanyTsetmcUsername;
            TSETMCPassword = localSetting.CompanyTsetmcPassword;
            Flow = localSetting.Flow;
            CompanyWSUrl = localSetting.CompanyWSUrl;
        }
        #endregion
    }
}
