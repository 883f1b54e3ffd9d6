// Stands in for the chat presence the board's chat server kept in the maker's database: who is
// connected is recorded in the board's database (stubs/database/chat.sql, eb_SetChatOnline), from
// which the people lists give ChatOnline. The database is the one the program uses, named by the
// WebAddress, DatabaseHostMap, DatabasePort, DatabaseName, DatabaseUser and DatabasePassword
// settings of this server's .config (app.config).
using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using CydeDor;
using MySqlConnector;

namespace ChatServer
{
    public partial class Server
    {
        /// <summary>The board's database, from this server's configuration as the program reads its own.</summary>
        public static string ConnectionString
        {
            get
            {
                MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
                builder.Server = DABoard.MapHost(DABoard.HostFromWebAddress(ConfigurationManager.AppSettings["WebAddress"]),
                    ConfigurationManager.AppSettings[DABoard.DatabaseHostMapKey]);
                string port = ConfigurationManager.AppSettings[DABoard.DatabasePortKey];
                builder.Port = string.IsNullOrEmpty(port) ? 3306u : Convert.ToUInt32(port);
                builder.Database = ConfigurationManager.AppSettings[DABoard.DatabaseNameKey] ?? "cydedor";
                builder.UserID = ConfigurationManager.AppSettings[DABoard.DatabaseUserKey] ?? "cydedor";
                builder.Password = ConfigurationManager.AppSettings[DABoard.DatabasePasswordKey] ?? "cydedor";
                builder.ConnectionTimeout = 5;
                return builder.ConnectionString;
            }
        }

        /// <summary>
        /// Forgets who an earlier run left online (eb_ClearChatOnline): a server that starts has no one connected.
        /// </summary>
        public static void ClearPresence()
        {
            Execute("eb_ClearChatOnline");
        }

        /// <summary>Records that the connection's user came online in chat or went offline (eb_SetChatOnline).</summary>
        private static void SetPresence(Peer peer, bool online)
        {
            if (peer.ContactSys > 0)
                Execute("eb_SetChatOnline", "OrganizationSys", peer.OrganizationSys, "ContactSys", peer.ContactSys, "ChatOnline", online);
        }

        /// <summary>
        /// Runs a procedure with named parameters; chat goes on without presence when the database fails.
        /// </summary>
        private static void Execute(string procedure, params object[] parameters)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(ConnectionString))
                using (MySqlCommand command = new MySqlCommand(procedure, connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    for (int i = 0; i + 1 < parameters.Length; i += 2)
                        command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
                    connection.Open();
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("[Chat server]: {0} failed: {1}", procedure, ex.Message));
            }
        }
    }
}
