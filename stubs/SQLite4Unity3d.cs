// Stand-in for the SQLite4Unity3d plug-in: its names, handed on to the NuGet package sqlite-net-pcl
// (namespace SQLite), which opens the file, runs the SQL and maps the rows.
global using SQLiteConnection = SQLite.SQLiteConnection;
global using SQLiteOpenFlags = SQLite.SQLiteOpenFlags;
global using PrimaryKeyAttribute = SQLite.PrimaryKeyAttribute;
global using NotNullAttribute = SQLite.NotNullAttribute;

namespace SQLite4Unity3d {
}
