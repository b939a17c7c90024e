/*
 * Static helpers that read, add, update, delete and clear LocalPersonalInfo rows through the conn
 * and db handles inherited from BaseModel. Each operation has an awaited form on conn and a
 * blocking form on db with the same effect. Add and Update return the object that was passed in
 * rather than a copy read back from the store.
 */
using FenneVio.Droid.DAL;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenneVio.Droid.DataBase
{
    public class LocalPersonalInfosDatabase : BaseModel
    {
       
        /// <summary>
        /// The filter LocalId &gt; 0 accepts any positive key, so when several rows exist this
        /// yields one of them, not a chosen one.
        /// </summary>
        public static async Task<LocalPersonalInfo> GetOneAsync()
        {
            return await conn.FindAsync<LocalPersonalInfo>(C => C.LocalId > 0);
        }

        public static LocalPersonalInfo GetOne()
        {
            return db.Find<LocalPersonalInfo>(C => C.LocalId > 0);
        }
        /// <summary>
        /// The row is matched by the object's primary key, so its LocalId must already be set.
        /// </summary>
        public async static Task<LocalPersonalInfo> UpdateAsync(LocalPersonalInfo personalInfo)
        {
            await conn.UpdateAsync(personalInfo);
            return personalInfo;
        }
        public static LocalPersonalInfo Update(LocalPersonalInfo personalInfo)
        {
            db.Update(personalInfo);
            return personalInfo;
        }
        /// <summary>
        /// Calls conn.InsertAsync with the object and, once that finishes, returns the same object.
        /// </summary>
        public async static Task<LocalPersonalInfo> AddAsync(LocalPersonalInfo personalInfo)
        {
            await conn.InsertAsync(personalInfo);
            return personalInfo;
        }
        public static LocalPersonalInfo Add(LocalPersonalInfo personalInfo)
        {
            db.Insert(personalInfo);
            return personalInfo;
        }
        public async static Task DeleteAsync(LocalPersonalInfo personalInfo)
        {
            await conn.DeleteAsync(personalInfo);
        }
        public static void Delete(LocalPersonalInfo personalInfo)
        {
            db.Delete(personalInfo);
        }
        public static async Task<List<LocalPersonalInfo>> GetAllAsync()
        {
            return await conn.FindAllAsync<LocalPersonalInfo>(N => N.LocalId > 0);
        }

        /// <summary>
        /// Every row with a positive LocalId is returned, so for keys 1, 2 and 3 the list holds
        /// three entries.
        /// </summary>
        public static List<LocalPersonalInfo> GetAll()
        {
            return db.FindAll<LocalPersonalInfo>(N => N.LocalId > 0);
        }
        /// <summary>
        /// The table is dropped and then created again, which clears every row; the two awaits run
        /// in order, so the create only starts once the drop has completed.
        /// </summary>
        public async static Task TruncateAsync()
        {
            await conn.DropTableAsync<LocalPersonalInfo>();
            await conn.CreateTableAsync<LocalPersonalInfo>();

        }

        public static void Truncate()
        {
            db.DropTable<LocalPersonalInfo>();
            db.CreateTable<LocalPersonalInfo>();

        }
    }
}
