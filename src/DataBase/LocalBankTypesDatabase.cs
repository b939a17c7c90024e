/*
 * Stores and reads LocalBankType rows through two handles inherited from BaseModel: the async
 * methods use conn and the blocking ones use db. Each operation therefore comes as a sync and
 * async pair, except GetOneByServerId (sync only) and AddAllAsync (async only). Add and Update
 * return the same instance they were given.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenneVio.Droid.DAL;

namespace FenneVio.Droid.DataBase
{
    public class LocalBankTypesDatabase : BaseModel
    {
        public static async Task<LocalBankType> GetOneAsync()
        {
            // The LocalId > 0 filter is used as "any stored row", so this returns some row rather
            // than a chosen one.
            return await conn.FindAsync<LocalBankType>(C => C.LocalId > 0);
        }

        public static LocalBankType GetOne()
        {
            return db.Find<LocalBankType>(C => C.LocalId > 0);
        }

        public static LocalBankType GetOneByServerId(int Id)
        {
            // Filters on Id, the server key, rather than on the LocalId that the other lookups
            // use.
            return db.Find<LocalBankType>(C => C.Id == Id);
        }

        public static async Task<LocalBankType> UpdateAsync(LocalBankType bankType)
        {
            await conn.UpdateAsync(bankType);
            return bankType;
        }

        public static LocalBankType Update(LocalBankType bankType)
        {
            db.Update(bankType);
            return bankType;
        }

        public static async Task<LocalBankType> AddAsync(LocalBankType bankType)
        {
            await conn.InsertAsync(bankType);
            return bankType;
        }

        public static LocalBankType Add(LocalBankType bankType)
        {
            db.Insert(bankType);
            return bankType;
        }

        public static async Task DeleteAsync(LocalBankType bankType)
        {
            await conn.DeleteAsync(bankType);
        }

        public static void Delete(LocalBankType bankType)
        {
            db.Delete(bankType);
        }

        public static async Task<List<LocalBankType>> GetAllAsync()
        {
            return await conn.FindAllAsync<LocalBankType>(N => N.LocalId > 0);
        }

        public static List<LocalBankType> GetAll()
        {
            return db.FindAll<LocalBankType>(N => N.LocalId > 0);
        }

        public static async Task TruncateAsync()
        {
            // Empties the table by dropping and recreating it, so every row is removed and the
            // table is rebuilt from the current LocalBankType shape; the drop must run first.
            await conn.DropTableAsync<LocalBankType>();
            await conn.CreateTableAsync<LocalBankType>();
        }

        public static void Truncate()
        {
            db.DropTable<LocalBankType>();
            db.CreateTable<LocalBankType>();
        }

        public static async Task AddAllAsync(List<LocalBankType> list)
        {
            await conn.InsertAllAsync(list);
        }
    }
}
