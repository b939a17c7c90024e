using System;

namespace FenneVio.Droid.DAL
{
    /// <summary>
    /// Special table creation options. Currently, the implicit primary key and foreign
    /// keys are the only supported option.
    /// </summary>
    [Flags]
    public enum CreateFlags
    {
        /// <summary>
        /// No options.
        /// </summary>
        None = 0,

        /// <summary>
        /// An implicit primary key called ID.
        /// </summary>
        ImplicitPK = 1,

        /// <summary>
        /// An implicit index for each ...ID property.
        /// </summary>
        ImplicitIndex = 2,

        /// <summary>
        /// All of the given and implicit options.
        /// </summary>
        AllImplicit = 3,

        /// <summary>
        /// Allows mapping against the rowid PK column.
        /// </summary>
        AutoIncPK = 4,

        /// <summary>
        /// Create virtual table using FTS3.
        /// </summary>
        FullTextSearch3 = 0x100,

        /// <summary>
        /// Create virtual table using FTS4.
        /// </summary>
        FullTextSearch4 = 0x200
    }
}
