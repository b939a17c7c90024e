/*
 * Stored news entry whose LocalId is its own auto-incremented key, kept apart from Id, which is a
 * separate plain integer column.
 */
using FenneVio.Droid.DAL;
using System;

namespace FenneVio.Droid.DataBase
{
    public class LocalNews
    {
        [PrimaryKey, AutoIncrement]
        public int LocalId { get; set; }
        public int Id { get; set; }
        public string Title { get; set; }
        public DateTime Date { get; set; }
        public string Text { get; set; }
    }
}
