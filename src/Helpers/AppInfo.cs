/*
 * Central place for platform details and file-system locations. Database paths sit under the
 * private personal folder in a DataBases subfolder, and the connection string is built from them.
 * Media folders are on external storage, under a folder named after the application. Every value
 * is computed on each access, so a change in GlobalAppInfo shows up at once.
 */
using System;
using System.IO;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Graphics;
using FenneVio.Droid.Core;
using Android.Content.PM;
using System.Net.NetworkInformation;

namespace FenneVio.Droid.Helpers
{
    /// <summary>
    /// Application details
    /// </summary>
    public static class AppInfo
    {
        public static string OSName => "Android";
        public static string OSVersion => Build.VERSION.Release;
        public static string PersonalFolder => System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
        /// <summary>
        /// For example, with DbFileName "a.db" the result is PersonalFolder/DataBases/a.db.
        /// DbFolderPath gives the same path without the file name.
        /// </summary>
        public static string DbFilePath => Path.Combine(PersonalFolder, DbFolderName, GlobalAppInfo.DbFileName);
        public static string DbFolderPath => Path.Combine(PersonalFolder, DbFolderName);
        public static string DbFolderName => "DataBases";
        /// <summary>
        /// A connection string with only a data source. It points at DbFilePath inside the
        /// DataBases subfolder.
        /// </summary>
        public static string CnnStr => "Data Source=" + DbFilePath;
        public static string CnnStr1
        {
            get
            {
                // Unlike DbFilePath, this places the file directly in the personal folder with no
                // DataBases subfolder, and the string also sets Version 3.
                var dbFilePath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), GlobalAppInfo.DbFileName);
                return string.Format(@"Data Source=""{0}"";Version=""3""", dbFilePath);
            }
        }
        public static string StorageDirectory => Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
        /// <summary>
        /// For example, with ApplicationName "X", ApplicationFolder is &lt;external&gt;/X and
        /// ImageFolder is &lt;external&gt;/X/X Image. The space before the closing brace in
        /// ImageFolder's interpolation does not appear in the result.
        /// </summary>
        public static string ApplicationFolder => Path.Combine(StorageDirectory, GlobalAppInfo.ApplicationName);
        public static string ApplicationGalleryFolder => Path.Combine(StorageDirectory, Android.OS.Environment.DirectoryPictures, GlobalAppInfo.ApplicationName);
        public static string ImageFolder => Path.Combine(ApplicationFolder, $"{GlobalAppInfo.ApplicationName } Image");
        public static string VideoFolder => Path.Combine(ApplicationFolder, $"{GlobalAppInfo.ApplicationName} Video");
        public static string AudioFolder => Path.Combine(ApplicationFolder, $"{GlobalAppInfo.ApplicationName} Audio");
        public static string DocFolder => Path.Combine(ApplicationFolder, $"{GlobalAppInfo.ApplicationName} Doc");
        /// <summary>
        /// These three folders are in private personal storage, not on external storage.
        /// </summary>
        public static string ThumbnailFolder => Path.Combine(PersonalFolder, "Pictures");
        public static string MainThumbnailFolder => System.IO.Path.Combine(PersonalFolder, "Thumbnail");
        public static string ProfileFolder => System.IO.Path.Combine(PersonalFolder, "Profile");
    }
}
