using System;
using System.Collections.Generic;

using FenneVio.Droid.Result;

using FenneVio.Droid.DAL;
using FenneVio.Droid.Core.Model;
using System.Threading.Tasks;
using FenneVio.Droid.Core;
using System.Linq.Expressions;
using FenneVio.Droid.Helpers;

namespace FenneVio.Droid.DataBase
{
    /// <summary>
    /// Every access to conn or db opens a new connection to the same database file.
    /// </summary>
    public class BaseModel
    {
        public static SQLiteAsyncConnection conn
        {
            get
            {
                var dbFile = GetDBFilePath();
                // DateTime values are stored as ticks; both connections must use the same setting
                // to read each other's dates.
                return new SQLiteAsyncConnection(dbFile, storeDateTimeAsTicks: true);
            }
        }

        public static SQLiteConnection db
        {
            get
            {
                var dbFile = GetDBFilePath();
                return new SQLiteConnection(dbFile, storeDateTimeAsTicks: true);
            }
        }

        private static string GetDBFilePath()
        {
            return AppInfo.DbFilePath;
        }

        public static async Task<List<T>> QueryAsync<T>(string query) where T : new()
        {
            var result = await conn.QueryAsync<T>(query);
            return result;
        }
        public static List<T> Query<T>(string query) where T : new()
        {
            return db.Query<T>(query);
        }
    }
}
