/*
 * Wraps one SQL Server connection built from a server, login, password and database name. The
 * constructor only assembles the connection string. open must be called before fill or close,
 * because the connection object stays null until open creates it.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace com.welvivex.CtiService
{
    public class DBAccessor
    {
        private string _server;
        private string _userId;
        private string _password;
        private string _databaseName;
        private string _connectionString;

        /// <summary>
        /// Created on the first open and kept afterwards, so calling open again after close reopens
        /// the same instance.
        /// </summary>
        private SqlConnection _conn;

        public DBAccessor(string server, string userId, string password, string databaseName)
        {
            _server = server;
            _userId = userId;
            _password = password;
            _databaseName = databaseName;

            _connectionString = createConnectionString(server, userId, password, databaseName);
            _conn = null;
        }

        /// <summary>
        /// Null arguments become empty strings, so the builder never receives null. Because a user
        /// ID and password are set and integrated security keeps its default, the login uses SQL
        /// Server authentication.
        /// </summary>
        private string createConnectionString(string server, string userId, string password, string databaseName)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = server ?? string.Empty;
            builder.InitialCatalog = databaseName ?? string.Empty;
            builder.Password = password ?? string.Empty;
            builder.UserID = userId ?? string.Empty;
            builder.WorkstationID = "localhost";
            builder.PacketSize = 4096;

            return builder.ConnectionString;
        }

        public void open()
        {
            if (_conn == null)
                _conn = new SqlConnection(_connectionString);

            _conn.Open();
        }

        public void close()
        {
            _conn.Close();
        }

        /// <summary>
        /// The command text runs exactly as passed. The adapter opens a closed connection for the
        /// query and closes it again afterwards.
        /// </summary>
        public DataTable fill(string sql)
        {
            SqlCommand cmd = new SqlCommand(sql, _conn);
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();

            adapter.Fill(dt);

            return dt;
        }

    }

}
