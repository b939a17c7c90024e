/*
 * Static store for LocalTemplate rows that offers each operation twice: an awaited form through
 * conn and a blocking form through db, both inherited from BaseModel. The read methods catch every
 * exception and return null, while the write methods let exceptions propagate. GetOne takes no key
 * and returns the first row whose LocalId is positive. When several rows exist, which one comes
 * back depends on the row order of the query.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using FenneVio.Droid.DataBase;

namespace FenneVio.Droid.DataBase
{
    public class LocalTemplatesDatabase : BaseModel
    {
        public static async Task<LocalTemplate> GetOneAsync()
        {
            try
            {
                // Any row with LocalId above zero matches. Null comes back when the query throws.
                return await conn.FindAsync<LocalTemplate>(C => C.LocalId > 0);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public static LocalTemplate GetOne()
        {
            try
            {
                return db.Find<LocalTemplate>(C => C.LocalId > 0);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// The row is located by its primary key LocalId, so template must carry the key it was
        /// stored under.
        /// </summary>
        public static async Task<LocalTemplate> UpdateAsync(LocalTemplate template)
        {
            await conn.UpdateAsync(template);
            return template;
        }
        public static LocalTemplate Update(LocalTemplate template)
        {
            db.Update(template);
            return template;
        }
        public static async Task<LocalTemplate> AddAsync(LocalTemplate template)
        {
            await conn.InsertAsync(template);
            return template;
        }
        public static LocalTemplate Add(LocalTemplate template)
        {
            db.Insert(template);
            return template;
        }
        /// <summary>
        /// Deletion also goes by LocalId, the primary key.
        /// </summary>
        public static async Task DeleteAsync(LocalTemplate template)
        {
            await conn.DeleteAsync(template);
        }
        public static void Delete(LocalTemplate template)
        {
            db.Delete(template);
        }

        public static async Task<List<LocalTemplate>> GetAllAsync()
        {
            try
            {
                // The LocalId > 0 filter selects rows with a positive local key. Null signals an
                // exception, not an empty table.
                return await conn.FindAllAsync<LocalTemplate>(N => N.LocalId > 0);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public static List<LocalTemplate> GetAll()
        {
            try
            {
                return db.FindAll<LocalTemplate>(N => N.LocalId > 0);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public static async Task TruncateAsync()
        {
            // The drop must come before the create. Together they clear every template row and
            // leave an empty table ready for use.
            await conn.DropTableAsync<LocalTemplate>();
            await conn.CreateTableAsync<LocalTemplate>();
        }
        public static void Truncate()
        {
            db.DropTable<LocalTemplate>();
            db.CreateTable<LocalTemplate>();
        }
    }
}
