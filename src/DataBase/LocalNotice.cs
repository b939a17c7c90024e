/*
 * Row type for a notice. LocalId is the auto-incremented local primary key and is kept separate
 * from Id.
 */
using System;

using FenneVio.Droid.DAL;

namespace FenneVio.Droid.DataBase
{
    public class LocalNotice
    {
        [PrimaryKey, AutoIncrement]
        public int LocalId { get; set; }

        public int Id { get; set; }

        public string Title { get; set; }
        public DateTime Date { get; set; }
        public string FileUrl { get; set; }
    }
}
