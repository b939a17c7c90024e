using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace FenneVio.Droid.DAL
{
    /// <summary>
    /// sqlite-net's asynchronous connection with the lookups the local stores use.
    /// </summary>
    public class SQLiteAsyncConnection : SQLite.SQLiteAsyncConnection
    {
        public SQLiteAsyncConnection(string databasePath, bool storeDateTimeAsTicks = true)
            : base(databasePath, storeDateTimeAsTicks)
        {
        }

        public Task<List<T>> FindAllAsync<T>(Expression<Func<T, bool>> predicate) where T : new()
        {
            return Table<T>().Where(predicate).ToListAsync();
        }

        public Task<SQLite.CreateTableResult> CreateTableAsync<T>(CreateFlags createFlags = CreateFlags.None) where T : new()
        {
            return base.CreateTableAsync<T>((SQLite.CreateFlags)createFlags);
        }
    }
}
