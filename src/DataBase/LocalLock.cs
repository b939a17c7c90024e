using FenneVio.Droid.DAL;

namespace FenneVio.Droid.DataBase
{
    /// <summary>
    /// Holds a single stored password; LocalId is the local auto key that update and delete match.
    /// </summary>
    public class LocalLock
    {
        [PrimaryKey, AutoIncrement]
        public int LocalId { get; set; }

        public string Password { get; set; }
    }
}
