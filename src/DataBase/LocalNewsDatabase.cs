/*
 * Static store for LocalNews rows that offers each operation twice: an awaited form through conn
 * and a blocking form through db, both inherited from BaseModel. The read methods catch every
 * exception and return null, so callers must null-check their results. The write methods let
 * exceptions reach the caller. Add and Update return the same instance they were given.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenneVio.Droid.DAL;

namespace FenneVio.Droid.DataBase
{
    public class LocalNewsDatabase : BaseModel
    {
        public static async Task<LocalNews> GetOneAsync(int Id)
        {
            try
            {
                // Matches on LocalId, not on Id, so the argument must be the local key. An
                // exception gives null.
                return await conn.FindAsync<LocalNews>(c => c.LocalId == Id);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public static LocalNews GetOne(int Id)
        {
            try
            {
                return db.Find<LocalNews>(c => c.LocalId == Id);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public static async Task<LocalNews> UpdateAsync(LocalNews news)
        {
            await conn.UpdateAsync(news);
            return news;
        }
        public static LocalNews Update(LocalNews news)
        {
            db.Update(news);
            return news;
        }
        public static async Task<LocalNews> AddAsync(LocalNews news)
        {
            await conn.InsertAsync(news);
            return news;
        }
        public static LocalNews Add(LocalNews news)
        {
            db.Insert(news);
            return news;
        }
        public static async Task DeleteAsync(LocalNews news)
        {
            await conn.DeleteAsync(news);
        }
        public static void Delete(LocalNews news)
        {
            db.Delete(news);
        }

        public static async Task<List<LocalNews>> GetAllAsync()
        {
            try
            {
                // Selects rows whose LocalId is above zero. A null result means the query threw,
                // not that no rows matched.
                return await conn.FindAllAsync<LocalNews>(N => N.LocalId > 0);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public static List<LocalNews> GetAll()
        {
            try
            {
                return db.FindAll<LocalNews>(N => N.LocalId > 0);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public static async Task TruncateAsync()
        {
            // Dropping and then recreating the table removes every row. CreateTableAsync must
            // follow the drop so that later reads and inserts still find a table.
            await conn.DropTableAsync<LocalNews>();
            await conn.CreateTableAsync<LocalNews>();
        }
        public static void Truncate()
        {
            db.DropTable<LocalNews>();
            db.CreateTable<LocalNews>();
        }

        /// <summary>
        /// Inserts every item of the list through one call. An exception is not caught here, so it
        /// reaches the caller.
        /// </summary>
        public static async Task AddAllAsync(List<LocalNews> list)
        {
            await conn.InsertAllAsync(list);
        }
    }
}
