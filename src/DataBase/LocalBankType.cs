/*
 * Holds one stored row with an Id and a Title, keyed by LocalId, which SQLite numbers on insert.
 */
using FenneVio.Droid.DAL;

namespace FenneVio.Droid.DataBase
{
    public class LocalBankType
    {
        [PrimaryKey, AutoIncrement]
        public int LocalId { get; set; }
        public int Id { get; set; }
        public string Title { get; set; }
    }
}
