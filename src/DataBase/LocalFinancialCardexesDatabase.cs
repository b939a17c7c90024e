/*
 * Stores and reads LocalFinancialCardex rows through the conn and db handles inherited from
 * BaseModel. The async methods use conn and the blocking ones use db, so each operation comes in
 * both forms except AddAllAsync. Add and Update return the instance passed in. Rows are picked
 * only by the LocalId > 0 filter, never by a field value.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenneVio.Droid.DAL;

namespace FenneVio.Droid.DataBase
{
    public class LocalFinancialCardexesDatabase : BaseModel
    {
        public static async Task<LocalFinancialCardex> GetOneAsync()
        {
            // LocalId is an auto-increment key, so LocalId > 0 matches any stored row; this
            // returns some cardex, not a specific one.
            return await conn.FindAsync<LocalFinancialCardex>(C => C.LocalId > 0);
        }

        public static LocalFinancialCardex GetOne()
        {
            return db.Find<LocalFinancialCardex>(C => C.LocalId > 0);
        }

        public static async Task<LocalFinancialCardex> UpdateAsync(LocalFinancialCardex financialCardex)
        {
            await conn.UpdateAsync(financialCardex);
            return financialCardex;
        }

        public static LocalFinancialCardex Update(LocalFinancialCardex financialCardex)
        {
            db.Update(financialCardex);
            return financialCardex;
        }

        public static async Task<LocalFinancialCardex> AddAsync(LocalFinancialCardex financialCardex)
        {
            await conn.InsertAsync(financialCardex);
            return financialCardex;
        }

        public static LocalFinancialCardex Add(LocalFinancialCardex financialCardex)
        {
            db.Insert(financialCardex);
            return financialCardex;
        }

        public static async Task DeleteAsync(LocalFinancialCardex financialCardex)
        {
            await conn.DeleteAsync(financialCardex);
        }

        public static void Delete(LocalFinancialCardex financialCardex)
        {
            db.Delete(financialCardex);
        }

        public static async Task<List<LocalFinancialCardex>> GetAllAsync()
        {
            // Returns every stored cardex, because every auto-assigned LocalId passes the > 0
            // filter.
            return await conn.FindAllAsync<LocalFinancialCardex>(N => N.LocalId > 0);
        }

        public static List<LocalFinancialCardex> GetAll()
        {
            return db.FindAll<LocalFinancialCardex>(N => N.LocalId > 0);
        }

        public static async Task TruncateAsync()
        {
            // Clears the table by dropping and recreating it, so every row is removed and the
            // columns match the current class; the drop has to come first.
            await conn.DropTableAsync<LocalFinancialCardex>();
            await conn.CreateTableAsync<LocalFinancialCardex>();
        }

        public static void Truncate()
        {
            db.DropTable<LocalFinancialCardex>();
            db.CreateTable<LocalFinancialCardex>();
        }

        public static async Task AddAllAsync(List<LocalFinancialCardex> list)
        {
            // Inserts the whole list in one call; there is no blocking counterpart.
            await conn.InsertAllAsync(list);
        }
    }
}
