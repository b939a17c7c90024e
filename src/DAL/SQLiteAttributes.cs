// sqlite-net reads only its own attribute classes, so the row classes' [PrimaryKey, AutoIncrement]
// must name them.
global using PrimaryKeyAttribute = SQLite.PrimaryKeyAttribute;
global using AutoIncrementAttribute = SQLite.AutoIncrementAttribute;
