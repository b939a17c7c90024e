/*
 * Row type holding only an auto-incremented local primary key and an Id.
 */
using FenneVio.Droid.DAL;
using FenneVio.Droid;

namespace FenneVio.Droid.DataBase
{
    public class LocalTemplate
    {
        [PrimaryKey, AutoIncrement]
        public int LocalId { get; set; }
        public int Id { get; set; }
    }
}
