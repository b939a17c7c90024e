/*
 * Calls the local store classes directly, with no server or app. The constructor creates the
 * database folder under the per-test HOME, and each test empties its tables before writing. Rows
 * carry two keys: LocalId, assigned on add and used by GetOne, and the server Id, used by
 * GetOneByServerId.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using FenneVio.Droid.DataBase;
using FenneVio.Droid.Helpers;
using Xunit;

namespace FenneVio.Droid.Tests
{
    public class LocalStoreTests : AppTest
    {
        public LocalStoreTests()
        {
            Directory.CreateDirectory(AppInfo.DbFolderPath);
        }

        [Fact]
        public async Task StoreAddsGetsUpdatesDeletesAndTruncates()
        {
            await LocalNewsDatabase.TruncateAsync();
            // AddAsync returns the stored row with its LocalId set, which the calls below use.
            var news = await LocalNewsDatabase.AddAsync(new LocalNews { Id = 7, Title = "الف", Date = new DateTime(2026, 12, 1) });
            LocalNewsDatabase.Add(new LocalNews { Id = 8, Title = "ب" });

            news.Title = "ج";
            await LocalNewsDatabase.UpdateAsync(news);
            Assert.Equal("ج", (await LocalNewsDatabase.GetOneAsync(news.LocalId)).Title);
            // The Date survives the round trip through the table.
            Assert.Equal(new DateTime(2026, 12, 1), LocalNewsDatabase.GetOne(news.LocalId).Date);
            await LocalNewsDatabase.DeleteAsync(news);
            // After the delete, only the row with Id 8 is left.
            Assert.Equal(new[] { 8 }, LocalNewsDatabase.GetAll().Select(n => n.Id));
            LocalNewsDatabase.Truncate();
            Assert.Empty(await LocalNewsDatabase.GetAllAsync());
        }

        [Fact]
        public async Task StoresFindByTheirOwnKeys()
        {
            LocalBankTypesDatabase.Truncate();
            await LocalBankTypesDatabase.AddAllAsync(new[] { new LocalBankType { Id = 4, Title = "تجارت" }, new LocalBankType { Id = 2, Title = "ملت" } }.ToList());
            // The lookup is by server Id, so the row added second is found with 2.
            Assert.Equal("ملت", LocalBankTypesDatabase.GetOneByServerId(2).Title);

            await LocalNoticesDatabase.TruncateAsync();
            var notice = LocalNoticesDatabase.Add(new LocalNotice { Id = 3, FileUrl = "http://127.0.0.1/a.pdf" });
            Assert.Equal("http://127.0.0.1/a.pdf", LocalNoticesDatabase.GetOne(notice.LocalId).FileUrl);

            LocalLockDatabase.Truncate();
            LocalLockDatabase.Add(new LocalLock { Password = "" });
            await LocalLockDatabase.AddAsync(new LocalLock { Password = "1" });
            // After the two adds, GetOne(0) reads the row with password "1". The update and the
            // delete then act on that same row.
            Assert.Equal("1", LocalLockDatabase.GetOne(0).Password);
            var lockRow = LocalLockDatabase.GetOne(0);
            lockRow.Password = "2";
            await LocalLockDatabase.UpdateAsync(lockRow);
            Assert.Equal("2", LocalLockDatabase.GetOne(0).Password);
            LocalLockDatabase.Delete(lockRow);
            Assert.Null(LocalLockDatabase.GetOne(0));
        }

        [Fact]
        public async Task RowsKeepNullableValuesAndUpdateInPlace()
        {
            await LocalTotalCardexesDatabase.TruncateAsync();
            // A null Outgo is stored as null, and 12.5m keeps its fraction.
            await LocalTotalCardexesDatabase.AddAsync(new LocalTotalCardex { Income = 100, Outgo = null, Amnt = 12.5m });
            var row = LocalTotalCardexesDatabase.GetOne();
            Assert.Null(row.Outgo);
            Assert.Equal(12.5m, row.Amnt);

            await LocalSettingDatabase.TruncateAsync();
            // The row returned by Add can be passed straight to Update: 452 becomes 454 in the
            // stored row.
            var setting = LocalSettingDatabase.Add(new LocalSetting { AndroidUpdateStatus = 452 });
            setting.AndroidUpdateStatus = 454;
            LocalSettingDatabase.Update(setting);
            Assert.Equal(454, (await LocalSettingDatabase.GetOneAsync()).AndroidUpdateStatus);
        }

        [Fact]
        public async Task UserNameChangesOnTheStoredUser()
        {
            // The table is created first, because UpdateName changes the name on the user already
            // stored.
            BaseModel.db.CreateTable<LocalUser>();
            await LocalUserDatabase.AddAsync(new LocalUser { SHName = "رضا", StockCode = 1001 });

            await LocalUserDatabase.UpdateName("علی");
            Assert.Equal("علی", LocalUserDatabase.GetOne().SHName);
        }

        [Fact]
        public void MissingTableReadsAsNull()
        {
            // Neither table was created in this fresh folder, so the reads give null rather than
            // throwing.
            Assert.Null(LocalTemplatesDatabase.GetAll());
            Assert.Null(LocalNewsDatabase.GetOne(1));
        }
    }
}
