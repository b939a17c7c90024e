/*
 * Static data-access helpers for LocalNotice rows, offering most operations both asynchronously
 * through conn and blocking through db, both inherited from BaseModel. The methods keep no state
 * of their own beyond those two connections.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using FenneVio.Droid.DAL;

namespace FenneVio.Droid.DataBase
{
	public class LocalNoticesDatabase : BaseModel
	{
		public static async Task<LocalNotice> GetOneAsync(int Id)
		{
			return await conn.FindAsync<LocalNotice>(C => C.LocalId == Id);
		}

		public static LocalNotice GetOne(int Id)
		{
			return db.Find<LocalNotice>(C => C.LocalId == Id);
		}

		/// <summary>
		/// Returns the same instance that was passed in, so callers can keep using it after the
		/// write.
		/// </summary>
		public static async Task<LocalNotice> UpdateAsync(LocalNotice notice)
		{
			await conn.UpdateAsync(notice);

			return notice;
		}

		public static LocalNotice Update(LocalNotice notice)
		{
			db.Update(notice);

			return notice;
		}

		public static async Task<LocalNotice> AddAsync(LocalNotice notice)
		{
			await conn.InsertAsync(notice);

			return notice;
		}

		public static LocalNotice Add(LocalNotice notice)
		{
			db.Insert(notice);

			return notice;
		}

		public static async Task DeleteAsync(LocalNotice notice)
		{
			await conn.DeleteAsync(notice);
		}

		public static void Delete(LocalNotice notice)
		{
			db.Delete(notice);
		}

		public static async Task<List<LocalNotice>> GetAllAsync()
		{
			// Returns only rows whose LocalId is above zero, so a row stored with LocalId 0 or
			// below is left out.
			return await conn.FindAllAsync<LocalNotice>(N => N.LocalId > 0);
		}

		public static List<LocalNotice> GetAll()
		{
			return db.FindAll<LocalNotice>(N => N.LocalId > 0);
		}

		public static async Task TruncateAsync()
		{
			// Dropping and then recreating the table empties it, but the two steps are separate
			// calls, so a failure between them leaves no LocalNotice table.
			await conn.DropTableAsync<LocalNotice>();

			await conn.CreateTableAsync<LocalNotice>(CreateFlags.None);
		}

		public static void Truncate()
		{
			db.DropTable<LocalNotice>();

			db.CreateTable<LocalNotice>(CreateFlags.None);
		}

		public static async Task AddAllAsync(List<LocalNotice> list)
		{
			await conn.InsertAllAsync(list);
		}
	}
}
