/*
 * Gives the data classes two ways into the SQLite database at the path AppInfo.DbFilePath reports:
 * an async connection for awaited queries and a per-thread synchronous connection for blocking
 * ones. QueryAsync and Query run raw SQL through each and map the rows onto T.
 */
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
    /// conn hands out sqlite-net's shared connection to the database file; db keeps one open
    /// connection to it for each thread.
    /// </summary>
    public class BaseModel
    {
        [ThreadStatic]
        static SQLiteConnection connection;

        public static SQLiteAsyncConnection conn
        {
            get
            {
                // Each read of conn builds a new async connection for the current path. It stores
                // DateTime as ticks, as db does, so both read the same DateTime columns alike.
                var dbFile = GetDBFilePath();
                return new SQLiteAsyncConnection(dbFile, storeDateTimeAsTicks: true);
            }
        }

        public static SQLiteConnection db
        {
            get
            {
                var dbFile = GetDBFilePath();
                // The connection is rebuilt when this thread has none yet or the path has changed
                // since it was opened. The old one is disposed first so its file handle is
                // released.
                if (connection?.DatabasePath != dbFile)
                {
                    connection?.Dispose();
                    connection = new SQLiteConnection(dbFile, storeDateTimeAsTicks: true);
                }
                return connection;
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
