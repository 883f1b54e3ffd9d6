using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net.Sockets;
using System.Text;
using CydeDor.DataAccess;
using HelperLibrary;
using MySqlConnector;

namespace CydeDor
{
    /// <summary>
    /// The board's session and data object. Every Global.DB* command runs here as a stored procedure
    /// of the MariaDB database that stands in for the maker's server: the procedure is the command's
    /// text after "Exec" and "dbo.", its parameters are the names and values of the Item list, and
    /// every result set becomes one table of the returned DataSet.
    /// </summary>
    public partial class DABoard
    {
        /// <summary>Configuration key of the database name.</summary>
        public const string DatabaseNameKey = "DatabaseName";
        /// <summary>Configuration key of the database user.</summary>
        public const string DatabaseUserKey = "DatabaseUser";
        /// <summary>Configuration key of the database user's password.</summary>
        public const string DatabasePasswordKey = "DatabasePassword";
        /// <summary>Configuration key of the server port (optional, 3306 when missing).</summary>
        public const string DatabasePortKey = "DatabasePort";
        /// <summary>
        /// Configuration key (optional) naming the database host that serves a web address's host:
        /// "name=host" pairs separated by ',', e.g. "cloud.hosting.example=localhost" for the
        /// maker's cloud, which the local server stands in for.
        /// </summary>
        public const string DatabaseHostMapKey = "DatabaseHostMap";

        /// <summary>
        /// Parameter names of each procedure, in declaration order, per connection string.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string[]> procedureParameters =
            new ConcurrentDictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Raised when a call fails because the server cannot be reached.
        /// </summary>
        public event EventHandler<EventArgs<Exception>> ConnectionLost;

        [ThreadStatic]
        private static string threadWebAddress;

        /// <summary>
        /// The web address that this thread's calls reach instead of the WebAddress setting (the
        /// settings' Test connection, on a thread of its own); their failures raise no ConnectionLost.
        /// </summary>
        public static string ThreadWebAddress
        {
            get { return threadWebAddress; }
            set { threadWebAddress = value; }
        }

        /// <summary>
        /// The connection string built from the WebAddress setting (the server's host) and the
        /// database name, user and password of the program's configuration file (each "cydedor"
        /// when not set, as stubs/database/start.sh creates them).
        /// </summary>
        public string ConnectionString
        {
            get
            {
                MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
                builder.Server = MapHost(HostFromWebAddress(threadWebAddress ?? (this.DASettings != null ? this.DASettings.WebAddress : null)),
                    ConfigurationManager.AppSettings[DatabaseHostMapKey]);
                string port = ConfigurationManager.AppSettings[DatabasePortKey];
                builder.Port = string.IsNullOrEmpty(port) ? 3306u : Convert.ToUInt32(port);
                builder.Database = ConfigurationManager.AppSettings[DatabaseNameKey] ?? "cydedor";
                builder.UserID = ConfigurationManager.AppSettings[DatabaseUserKey] ?? "cydedor";
                builder.Password = ConfigurationManager.AppSettings[DatabasePasswordKey] ?? "cydedor";
                builder.ConnectionTimeout = 15;
                builder.AllowUserVariables = true;
                return builder.ConnectionString;
            }
        }

        /// <summary>
        /// The host part of a web address: "https://host:port/path" and "host/path" give "host";
        /// an empty address gives "localhost".
        /// </summary>
        public static string HostFromWebAddress(string webAddress)
        {
            if (string.IsNullOrWhiteSpace(webAddress))
                return "localhost";

            string address = webAddress.Trim();
            Uri uri;
            if (address.Contains("://") && Uri.TryCreate(address, UriKind.Absolute, out uri))
                return uri.Host;

            int end = address.IndexOfAny(new char[] { '/', '\\', ':' });
            return end > 0 ? address.Substring(0, end) : address;
        }

        /// <summary>
        /// The host the map ("name=host,name=host") gives for <paramref name="host"/>; the host
        /// itself when the map does not name it.
        /// </summary>
        public static string MapHost(string host, string map)
        {
            if (!string.IsNullOrEmpty(map))
            {
                foreach (string pair in map.Split(','))
                {
                    int equals = pair.IndexOf('=');
                    if (equals > 0 && string.Equals(pair.Substring(0, equals).Trim(), host, StringComparison.OrdinalIgnoreCase))
                        return pair.Substring(equals + 1).Trim();
                }
            }
            return host;
        }

        /// <summary>
        /// The procedure named by a Global.DB* command ("Exec dbo.eb_SetStatus " gives "eb_SetStatus")
        /// and the literal arguments written after it, if any ("Exec eb_X 1" gives "1").
        /// </summary>
        public static string ProcedureName(string command, out string[] literalArguments)
        {
            string text = (command ?? string.Empty).Trim();
            if (text.StartsWith("Exec ", StringComparison.OrdinalIgnoreCase))
                text = text.Substring(5).Trim();

            int space = text.IndexOfAny(new char[] { ' ', '\t' });
            string name = space < 0 ? text : text.Substring(0, space);
            string rest = space < 0 ? string.Empty : text.Substring(space).Trim();

            name = name.Replace("[", string.Empty).Replace("]", string.Empty);
            if (name.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase))
                name = name.Substring(4);

            literalArguments = rest.Length == 0 ? new string[0] : rest.Split(',');
            for (int i = 0; i < literalArguments.Length; i++)
                literalArguments[i] = literalArguments[i].Trim().Trim('\'');
            return name;
        }

        /// <summary>
        /// Runs a Global.DB* command as a stored procedure with the given named parameters and
        /// returns all its result sets in one DataSet. A parameter the procedure declares but the
        /// list lacks is passed as NULL; a name the procedure does not declare is an error, as on
        /// the maker's server.
        /// </summary>
        internal DataSet ExecuteDataSet(string command, ArrayList<Item> parameters)
        {
            string[] literals;
            string procedure = ProcedureName(command, out literals);
            string connectionString = this.ConnectionString;

            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                {
                    connection.Open();

                    string[] declared = GetProcedureParameters(connection, connectionString, procedure);
                    Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

                    for (int i = 0; i < literals.Length && i < declared.Length; i++)
                        values[declared[i]] = literals[i];

                    if (parameters != null)
                    {
                        foreach (Item item in parameters)
                        {
                            string name = Convert.ToString(item.Value).TrimStart('@');
                            if (Array.FindIndex(declared, d => string.Equals(d, name, StringComparison.OrdinalIgnoreCase)) < 0)
                                throw new PException(string.Format("Procedure or function {0} has no parameter named @{1}.", procedure, name));
                            values[name] = ToDbValue(item.Tag);
                        }
                    }

                    StringBuilder call = new StringBuilder("CALL `").Append(procedure).Append("`(");
                    using (MySqlCommand cmd = connection.CreateCommand())
                    {
                        for (int i = 0; i < declared.Length; i++)
                        {
                            object value;
                            if (!values.TryGetValue(declared[i], out value))
                                value = DBNull.Value;
                            call.Append(i > 0 ? ", " : string.Empty).Append("@p").Append(i);
                            cmd.Parameters.AddWithValue("@p" + i, value);
                        }
                        call.Append(")");
                        cmd.CommandText = call.ToString();
                        cmd.CommandTimeout = 120;

                        DataSet ds = new DataSet();
                        using (MySqlDataAdapter adapter = new MySqlDataAdapter(cmd))
                        {
                            adapter.Fill(ds);
                        }

                        DASytariaWS.OnTrafficSQLChanged(call.Length + 16 * declared.Length, EstimateSize(ds));
                        return ds;
                    }
                }
            }
            catch (Exception ex)
            {
                if (threadWebAddress == null && this.IsConnectionLostException(ex))
                {
                    EventHandler<EventArgs<Exception>> handler = this.ConnectionLost;
                    if (handler != null)
                        handler(this, new EventArgs<Exception>(ex));
                }
                throw;
            }
        }

        /// <summary>
        /// Runs a Global.DB* command with the parameters given as name, value, name, value…
        /// </summary>
        internal DataSet ExecuteDataSet(string command, params object[] namesAndValues)
        {
            ArrayList<Item> items = new ArrayList<Item>();
            for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
                items.Add(new Item(namesAndValues[i], namesAndValues[i + 1]));
            return this.ExecuteDataSet(command, items);
        }

        /// <summary>
        /// The declared parameters of a procedure, read once from information_schema.
        /// </summary>
        private static string[] GetProcedureParameters(MySqlConnection connection, string connectionString, string procedure)
        {
            string key = connectionString + "|" + procedure;
            string[] names;
            if (procedureParameters.TryGetValue(key, out names))
                return names;

            using (MySqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = "SELECT COUNT(*) FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = DATABASE() " +
                    "AND ROUTINE_TYPE = 'PROCEDURE' AND ROUTINE_NAME = @name";
                cmd.Parameters.AddWithValue("@name", procedure);
                if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                    throw new PException(string.Format("Could not find stored procedure '{0}'.", procedure));

                cmd.CommandText = "SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() " +
                    "AND SPECIFIC_NAME = @name AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION";
                List<string> list = new List<string>();
                using (MySqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        list.Add(reader.GetString(0));
                }
                names = list.ToArray();
            }

            procedureParameters[key] = names;
            return names;
        }

        /// <summary>
        /// The value as the database takes it: null as NULL, enums as their number, lists as
        /// comma separated text, other objects as their text.
        /// </summary>
        private static object ToDbValue(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is Enum)
                return Convert.ToInt32(value);
            if (value is System.Drawing.Color)
                return ((System.Drawing.Color)value).ToArgb();
            if (!(value is string) && !(value is byte[]) && value is System.Collections.IEnumerable)
                return List2String((System.Collections.IEnumerable)value, ",");
            if (value.GetType().IsPrimitive || value is string || value is byte[] || value is DateTime || value is DateTimeOffset ||
                value is TimeSpan || value is decimal || value is Guid || value is DBNull)
                return value;
            // Other values (EBTime…) are sent as their text.
            return value.ToString();
        }

        /// <summary>
        /// A rough count of the bytes a result carried, for the traffic counters.
        /// </summary>
        private static int EstimateSize(DataSet ds)
        {
            int size = 0;
            foreach (DataTable table in ds.Tables)
                foreach (DataRow row in table.Rows)
                    foreach (object value in row.ItemArray)
                        size += value == null || value == DBNull.Value ? 1 : Convert.ToString(value).Length;
            return size;
        }

        /// <summary>
        /// Joins the items' texts with the separator.
        /// </summary>
        public static string List2String(System.Collections.IEnumerable list, string separator)
        {
            StringBuilder sb = new StringBuilder();
            if (list != null)
            {
                foreach (object item in list)
                {
                    if (sb.Length > 0)
                        sb.Append(separator);
                    sb.Append(Convert.ToString(item));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Whether the exception (or one it wraps) says that the server could not be reached, as
        /// opposed to an error the server reported.
        /// </summary>
        public bool IsConnectionLostException(Exception ex)
        {
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                MySqlException mySql = e as MySqlException;
                if (mySql != null && (mySql.ErrorCode == MySqlErrorCode.UnableToConnectToHost ||
                    mySql.ErrorCode == MySqlErrorCode.CommandTimeoutExpired))
                    return true;
                if (e is SocketException || e is IOException || e is TimeoutException)
                    return true;
            }
            return false;
        }
    }
}
