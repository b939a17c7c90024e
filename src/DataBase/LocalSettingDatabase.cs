/*
 * Static read, write and reset helpers for LocalSetting rows, each in a blocking form through db
 * and an awaited form through conn. Unlike the lock and cardex helpers, it offers no Delete, so
 * Truncate is the only way here to remove a stored setting.
 */
using FenneVio.Droid.DAL;
using System.Linq;
using System.Threading.Tasks;

namespace FenneVio.Droid.DataBase
{

    public class LocalSettingDatabase : BaseModel
    {

        public static async Task<LocalSetting> GetOneAsync()
        {

            // LocalId > 0 matches any row with a positive key, so this returns whichever such row
            // comes first, or null if the table is empty.
            return await conn.Table<LocalSetting>().Where(c => c.LocalId > 0).FirstOrDefaultAsync();

        }

        public static LocalSetting GetOne()
        {

            return db.Table<LocalSetting>().Where(c => c.LocalId > 0).FirstOrDefault();

        }

        public static async Task<LocalSetting> UpdateAsync(LocalSetting setting)
        {

            await conn.UpdateAsync(setting);

            return setting;
        }

        public static LocalSetting Update(LocalSetting setting)
        {

            db.Update(setting);

            return setting;
        }

        public static async Task<LocalSetting> AddAsync(LocalSetting setting)
        {

            await conn.InsertAsync(setting);

            return setting;
        }

        public static LocalSetting Add(LocalSetting setting)
        {

            db.Insert(setting);

            return setting;
        }

        public static async Task TruncateAsync()
        {

            await conn.DropTableAsync<LocalSetting>();
            await conn.CreateTableAsync<LocalSetting>();

        }

        public static void Truncate()
        {

            db.DropTable<LocalSetting>();
            db.CreateTable<LocalSetting>();

        }

    }
}
