namespace FenneVio.Droid.DAL
{
    /// <summary>
    /// Actions for the NotifyTableChanged event.
    /// </summary>
    public enum NotifyTableChangedAction
    {
        /// <summary>
        /// A row was added.
        /// </summary>
        Insert,
        /// <summary>
        /// A row was updated.
        /// </summary>
        Update,
        /// <summary>
        /// A row was deleted.
        /// </summary>
        Delete
    }
}
