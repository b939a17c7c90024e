/*
 * Static helpers that read and write LocalLock rows. Each operation comes in a blocking form that
 * goes through db and an awaited form that goes through conn. Callers read the lock with GetOne,
 * store it with Add or Update, and clear it with Delete or Truncate.
 */
using FenneVio.Droid.DAL;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FenneVio.Droid.DataBase
{

    public class LocalLockDatabase : BaseModel
    {

        public static async Task<LocalLock> GetOneAsync(int Id)
        {

            // Returns the first row whose Password is neither null nor empty, or null when no row
            // has one, so a stored lock without a password reads as absent.
            return await conn.Table<LocalLock>()
                .Where(c => !string.IsNullOrEmpty(c.Password))
                .FirstOrDefaultAsync();

        }

        public static LocalLock GetOne(int Id)
        {

            return db.Table<LocalLock>()
                .Where(c => !string.IsNullOrEmpty(c.Password))
                .FirstOrDefault();

        }

        public static async Task<LocalLock> UpdateAsync(LocalLock localLock)
        {

            await conn.UpdateAsync(localLock);

            // Returns the same instance it was given, so the caller can keep working with the
            // object it just stored.
            return localLock;
        }

        public static LocalLock Update(LocalLock localLock)
        {

            db.Update(localLock);

            return localLock;
        }

        public static async Task<LocalLock> AddAsync(LocalLock localLock)
        {

            await conn.InsertAsync(localLock);

            return localLock;
        }

        public static LocalLock Add(LocalLock localLock)
        {

            db.Insert(localLock);

            return localLock;
        }

        public static async Task DeleteAsync(LocalLock localLock)
        {

            await conn.DeleteAsync(localLock);
        }

        public static void Delete(LocalLock localLock)
        {

            db.Delete(localLock);
        }

        public static async Task TruncateAsync()
        {

            // Dropping and then recreating the table clears every row but leaves an empty table in
            // place, so later queries still find it.
            await conn.DropTableAsync<LocalLock>();
            await conn.CreateTableAsync<LocalLock>();

        }

        public static void Truncate()
        {

            db.DropTable<LocalLock>();
            db.CreateTable<LocalLock>();

        }

        public static async Task AddAllAsync(List<LocalLock> list)
        {

            // Inserts the whole list in one call, and there is no blocking counterpart here.
            await conn.InsertAllAsync(list);

        }

    }
}
