/*
 * Declares the stored fields of a local user record, keyed by LocalId.
 */
using Android.Runtime;
using FenneVio.Droid.DAL;

namespace FenneVio.Droid.DataBase
{
    public class LocalUsers
    {
        /// <summary>
        /// LocalId is generated on insert and is kept apart from Id.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int LocalId { get; set; }
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public string Username { get; set; }
        public string Mobile { get; set; }
        public int ImageId { get; set; }
        public int UserType { get; set; }
        public long LastSeenId { get; set; }
    }

}
