/*
 * Static helpers that read, add, update, delete and clear LocalBankInfo rows through two handles
 * inherited from BaseModel: conn for the awaited forms and db for the blocking ones. Each
 * operation comes in both forms with the same effect, and Add and Update return the very object
 * they were given. Nothing is cached here, so every call goes straight to the store.
 */
using System;
using System.Collections.Generic;
using FenneVio.Droid.DAL;
using System.Threading.Tasks;

namespace FenneVio.Droid.DataBase
{
   public  class LocalBankInfosDatabase : BaseModel
    {

        /// <summary>
        /// The filter LocalId &gt; 0 matches any row with a positive key, so this picks no
        /// particular record.
        /// </summary>
        public static async Task<LocalBankInfo> GetOneAsync()
        {
            return await conn.FindAsync<LocalBankInfo>(C => C.LocalId > 0);
        }

        public static LocalBankInfo GetOne()
        {
            return db.Find<LocalBankInfo>(C => C.LocalId > 0);
        }
        /// <summary>
        /// The row to change is found by the object's primary key, so its LocalId must already be
        /// set.
        /// </summary>
        public async static Task<LocalBankInfo> UpdateAsync(LocalBankInfo bankInfo)
        {
            await conn.UpdateAsync(bankInfo);
            return bankInfo;
        }
        public static LocalBankInfo Update(LocalBankInfo bankInfo)
        {
            db.Update(bankInfo);
            return bankInfo;
        }
        public async static Task<LocalBankInfo> AddAsync(LocalBankInfo bankInfo)
        {
            await conn.InsertAsync(bankInfo);
            return bankInfo;
        }
        public static LocalBankInfo Add(LocalBankInfo bankInfo)
        {
            db.Insert(bankInfo);
            return bankInfo;
        }
        public async static Task DeleteAsync(LocalBankInfo bankInfo)
        {
            await conn.DeleteAsync(bankInfo);
        }
        public static void Delete(LocalBankInfo bankInfo)
        {
            db.Delete(bankInfo);
        }
        public static async Task<List<LocalBankInfo>> GetAllAsync()
        {
            return await conn.FindAllAsync<LocalBankInfo>(N => N.LocalId > 0);
        }

        public static List<LocalBankInfo> GetAll()
        {
            return db.FindAll<LocalBankInfo>(N => N.LocalId > 0);
        }
        /// <summary>
        /// The table is dropped and then created again, which removes every row; the create has to
        /// follow the drop, or later calls would find no table.
        /// </summary>
        public async static Task TruncateAsync()
        {
            await conn.DropTableAsync<LocalBankInfo>();
            await conn.CreateTableAsync<LocalBankInfo>();

        }

        public static void Truncate()
        {
            db.DropTable<LocalBankInfo>();
            db.CreateTable<LocalBankInfo>();

        }
    }
}
