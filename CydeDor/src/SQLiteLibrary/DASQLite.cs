using System;
using System.Data;
using System.IO;
using Microsoft.Data.Sqlite;

namespace SQLiteLibrary
{
    /// <summary>
    /// The local telephony and session log: an SQLite file with one table, TAPILog, that the log
    /// viewers read. Safe to use from several threads.
    /// </summary>
    public class DASQLite : IDisposable
    {
        private readonly object sync = new object();
        private SqliteConnection connection;

        /// <summary>
        /// Opens the file, creating it and its folder when missing. Backslashes in the path are
        /// taken as folder separators where the system uses '/'.
        /// </summary>
        public DASQLite(string fileName)
        {
            if (Path.DirectorySeparatorChar != '\\')
                fileName = fileName.Replace('\\', Path.DirectorySeparatorChar);
            FileName = fileName;
            string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
            Directory.CreateDirectory(folder);
            connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = fileName }.ToString());
            connection.Open();
            Execute("CREATE TABLE IF NOT EXISTS TAPILog (LogSys INTEGER PRIMARY KEY AUTOINCREMENT, LogDate TEXT NOT NULL, " +
                "Mode TEXT NOT NULL, Type TEXT NOT NULL, Message TEXT, Details TEXT)");
        }

        public string FileName { get; private set; }

        /// <summary>
        /// Adds a line stamped with the local time.
        /// </summary>
        public void InsertLogLine(string message, LogTAPIModes mode, LogTAPITypes type, string details)
        {
            Execute("INSERT INTO TAPILog (LogDate, Mode, Type, Message, Details) VALUES ($date, $mode, $type, $message, $details)",
                "$date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), "$mode", mode.ToString(), "$type", type.ToString(),
                "$message", message, "$details", details);
        }

        /// <summary>
        /// The newest lines, newest first: LogSys, LogDate, Mode, Type, Message, Details.
        /// </summary>
        public DataTable GetLogLines(int maxLines)
        {
            DataTable table = new DataTable("TAPILog");
            lock (sync)
            {
                using (SqliteCommand command = Command("SELECT LogSys, LogDate, Mode, Type, Message, Details FROM TAPILog " +
                    "ORDER BY LogSys DESC LIMIT $max", "$max", maxLines))
                using (SqliteDataReader reader = command.ExecuteReader())
                    table.Load(reader);
            }
            return table;
        }

        public void Dispose()
        {
            lock (sync)
            {
                if (connection != null)
                    connection.Dispose();
                connection = null;
            }
        }

        private void Execute(string sql, params object[] parameters)
        {
            lock (sync)
            {
                using (SqliteCommand command = Command(sql, parameters))
                    command.ExecuteNonQuery();
            }
        }

        private SqliteCommand Command(string sql, params object[] parameters)
        {
            if (connection == null)
                throw new ObjectDisposedException(GetType().Name);
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < parameters.Length; i += 2)
                command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
            return command;
        }
    }
}
