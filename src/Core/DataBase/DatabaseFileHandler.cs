/*
 * Returns the fixed file name TaskDatabase.db3 inside the MyDocuments folder, recomputed on each
 * read; nothing here creates or checks the file.
 */
using System;
using System.IO;

namespace FenneVio.Droid.Core.DataBase
{
    public class DatabaseFileHandler
    {
        public static string DatabaseFilePath
        {
            get
            {
                var fileName = "TaskDatabase.db3";
                var path = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                return Path.Combine(path, fileName);
            }
        }
    }
}
