/*
 * Static helpers that read, update and insert the stored local user row, with the async methods
 * going through conn and the synchronous ones through db.
 */
using FenneVio.Droid.DAL;
using System.Threading.Tasks;
using Android.Runtime;
using Newtonsoft.Json;
using System;
using Java.Lang;
using System.Linq.Expressions;

namespace FenneVio.Droid.DataBase
{
    public class LocalUserDatabase : BaseModel
    {
        public static async Task<LocalUser> GetOneAsync()
        {
            // Takes the first row whose LocalId is above zero, so a table holding one user yields
            // that user whatever its key.
            return await conn.FindAsync<LocalUser>(C => C.LocalId > 0);
        }

        public static LocalUser GetOne()
        {
            return db.Find<LocalUser>(C => C.LocalId > 0);
        }

        
        public static async Task<LocalUser> UpdateName(string Name)
        {
            // Loads the row, changes only SHName and writes the whole row back.
            var n = await GetOneAsync();
            LocalUser user = n;
            user.SHName = Name;
            await conn.UpdateAsync(user);
            return user;

        }

        public static async Task<LocalUser> UpdateAsync(LocalUser user)
        {
            await conn.UpdateAsync(user);
            return user;

        }

        public static LocalUser Update(LocalUser user)
        {
            db.Update(user);
            return user;

        }
        

        public static async Task<LocalUser> AddAsync(LocalUser user)
        {
                // Returns the object that was passed in, not a fresh read.
                await conn.InsertAsync(user);
                return user;
        }
    }
}
