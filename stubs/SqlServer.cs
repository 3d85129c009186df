// Stand-in for SQL Server: its context connection is the MariaDB database that db.sh starts.
global using SqlCommand = MySqlConnector.MySqlCommand;
global using SqlTransaction = MySqlConnector.MySqlTransaction;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public class SqlConnection
    {
        readonly MySqlConnection connection = new("Server=/run/mysqld/mysqld.sock;User ID=root;Database=compose");
        /// <summary>
        /// Ignores its connection string, unlike SqlConnection, which connects as that string says.
        /// </summary>
        public SqlConnection(string connectionString) { }
        public void Open() => connection.Open();
        public MySqlTransaction BeginTransaction() => connection.BeginTransaction();
        public void Dispose() => connection.Dispose();
        public static implicit operator MySqlConnection(SqlConnection sqlConnection) => sqlConnection.connection;
    }
}

namespace Microsoft.SqlServer.Server
{
    public class SqlProcedureAttribute : System.Attribute { }
}
