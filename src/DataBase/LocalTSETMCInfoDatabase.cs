/*
 * Static helpers that add, update, delete, fetch one of, and clear LocalTSETMCInfo rows through
 * the conn and db handles from BaseModel. Each operation has an awaited form on conn and a
 * blocking form on db. Add and Update hand back the object they received.
 */
using System;
using FenneVio.Droid.DAL;
using System.Threading.Tasks;
namespace FenneVio.Droid.DataBase
{
    public class LocalTSETMCInfoDatabase : BaseModel
    {
        /// <summary>
        /// LocalId &gt; 0 matches any stored row, so this gives no particular one.
        /// </summary>
        public static async Task<LocalTSETMCInfo> GetOneAsync()
        {
            return await conn.FindAsync<LocalTSETMCInfo>(C => C.LocalId > 0);
        }

        public static LocalTSETMCInfo GetOne()
        {
            return db.Find<LocalTSETMCInfo>(C => C.LocalId > 0);
        }


        /// <summary>
        /// The row is matched by the object's primary key, so its LocalId must already be set.
        /// </summary>
        public async static Task<LocalTSETMCInfo> UpdateAsync(LocalTSETMCInfo tsetmcInfo)
        {
            await conn.UpdateAsync(tsetmcInfo);
            return tsetmcInfo;
        }
        public static LocalTSETMCInfo Update(LocalTSETMCInfo tsetmcInfo)
        {
            db.Update(tsetmcInfo);
            return tsetmcInfo;
        }

        public async static Task<LocalTSETMCInfo> AddAsync(LocalTSETMCInfo tsetmcInfo)
        {
            await conn.InsertAsync(tsetmcInfo);
            return tsetmcInfo;
        }
        public static LocalTSETMCInfo Add(LocalTSETMCInfo tsetmcInfo)
        {
            db.Insert(tsetmcInfo);
            return tsetmcInfo;
        }

        public async static Task DeleteAsync(LocalTSETMCInfo tsetmcInfo)
        {
            await conn.DeleteAsync(tsetmcInfo);
        }
        public static void Delete(LocalTSETMCInfo tsetmcInfo)
        {
            db.Delete(tsetmcInfo);
        }

        /// <summary>
        /// Dropping and then recreating the table removes every row; the create must come after the
        /// drop, or later calls would find no table.
        /// </summary>
        public async static Task TruncateAsync()
        {
            await conn.DropTableAsync<LocalTSETMCInfo>();
            await conn.CreateTableAsync<LocalTSETMCInfo>();

        }

        public static void Truncate()
        {
            db.DropTable<LocalTSETMCInfo>();
            db.CreateTable<LocalTSETMCInfo>();

        }
    }
}
