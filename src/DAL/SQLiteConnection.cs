using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace FenneVio.Droid.DAL
{
    /// <summary>
    /// sqlite-net's connection with the lookups the local stores use.
    /// </summary>
    public class SQLiteConnection : SQLite.SQLiteConnection
    {
        public SQLiteConnection(string databasePath, bool storeDateTimeAsTicks = true)
            : base(databasePath, storeDateTimeAsTicks)
        {
        }

        public List<T> FindAll<T>(Expression<Func<T, bool>> predicate) where T : new()
        {
            return Table<T>().Where(predicate).ToList();
        }

        public SQLite.CreateTableResult CreateTable<T>(CreateFlags createFlags = CreateFlags.None) where T : new()
        {
            return base.CreateTable<T>((SQLite.CreateFlags)createFlags);
        }
    }
}
