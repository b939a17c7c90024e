/*
 * Static helpers for LocalTotalCardex rows, each offered as a blocking call through db and an
 * awaited call through conn. Besides get, add, update and delete for single rows, it reads every
 * row with GetAll, bulk-inserts with AddAllAsync, and resets the table with Truncate. Truncating
 * before AddAllAsync replaces the stored set, while calling AddAllAsync alone adds to whatever
 * rows are already there.
 */
using FenneVio.Droid.DAL;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FenneVio.Droid.DataBase
{

    public class LocalTotalCardexesDatabase : BaseModel
    {

        public static async Task<LocalTotalCardex> GetOneAsync()
        {

            // Returns the first row with a positive LocalId, or null when the table has none.
            return await conn.Table<LocalTotalCardex>().Where(c => c.LocalId > 0).FirstOrDefaultAsync();

        }

        public static LocalTotalCardex GetOne()
        {

            return db.Table<LocalTotalCardex>().Where(c => c.LocalId > 0).FirstOrDefault();

        }

        public static async Task<LocalTotalCardex> UpdateAsync(LocalTotalCardex totalCardex)
        {

            await conn.UpdateAsync(totalCardex);

            return totalCardex;
        }

        public static LocalTotalCardex Update(LocalTotalCardex totalCardex)
        {

            db.Update(totalCardex);

            return totalCardex;
        }

        public static async Task<LocalTotalCardex> AddAsync(LocalTotalCardex totalCardex)
        {

            await conn.InsertAsync(totalCardex);

            return totalCardex;
        }

        public static LocalTotalCardex Add(LocalTotalCardex totalCardex)
        {

            db.Insert(totalCardex);

            return totalCardex;
        }

        public static async Task DeleteAsync(LocalTotalCardex totalCardex)
        {

            await conn.DeleteAsync(totalCardex);
        }

        public static void Delete(LocalTotalCardex totalCardex)
        {

            db.Delete(totalCardex);
        }

        public static async Task<List<LocalTotalCardex>> GetAllAsync()
        {

            // Returns every row with a positive LocalId as a list, which is empty rather than null
            // when the table has no rows.
            return await conn.Table<LocalTotalCardex>().Where(n => n.LocalId > 0).ToListAsync();

        }

        public static List<LocalTotalCardex> GetAll()
        {

            return db.Table<LocalTotalCardex>().Where(n => n.LocalId > 0).ToList();

        }

        public static async Task TruncateAsync()
        {

            // Create runs only after the drop has finished, and the recreated table is empty, so
            // GetAll returns an empty list afterwards.
            await conn.DropTableAsync<LocalTotalCardex>();
            await conn.CreateTableAsync<LocalTotalCardex>();

        }

        public static void Truncate()
        {

            db.DropTable<LocalTotalCardex>();
            db.CreateTable<LocalTotalCardex>();

        }

        public static async Task AddAllAsync(List<LocalTotalCardex> list)
        {

            // Inserts the whole list in one call, and there is no blocking counterpart here.
            await conn.InsertAllAsync(list);

        }

    }
}
