using FenneVio.Droid.DAL;

namespace FenneVio.Droid.DataBase
{
    /// <summary>
    /// Holds a single stored password with no key column declared.
    /// </summary>
    public class LocalLock
    {
        public string Password { get; set; }
    }
}
