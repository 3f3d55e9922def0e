// Part of the SQL Server stand-in (stubs/SqlServer): Entity Framework's own SQL Server provider
// writes the SQL for each command and for the tables, TSqlTranslator turns it into SQLite's
// dialect, and Microsoft.Data.Sqlite runs it.
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.SqlServer;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        /// <summary>
        /// The token is fixed, so the SQL Server 2012 manifest is always used; the real SQL Server
        /// provider reads the version from the server.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "2012";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest(manifestToken);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            DbCommand sqlCommand = SqlProviderServices.Instance.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
            return CreateCommandDefinition(Copy(TSqlTranslator.Translate(sqlCommand.CommandText), sqlCommand.Parameters));
        }

        protected override DbCommand CloneDbCommand(DbCommand fromDbCommand)
        {
            return Copy(fromDbCommand.CommandText, fromDbCommand.Parameters);
        }

        private static SqliteCommand Copy(string commandText, DbParameterCollection parameters)
        {
            SqliteCommand command = new SqliteCommand(commandText);
            foreach (DbParameter parameter in parameters)
            {
                // Only the name and value are copied; the type, size and direction of the original
                // parameter are dropped.
                command.Parameters.Add(new SqliteParameter(parameter.ParameterName, parameter.Value));
            }
            return command;
        }

        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
        {
            return TSqlTranslator.TranslateScript(SqlProviderServices.Instance.CreateDatabaseScript(providerManifestToken, storeItemCollection));
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            return (long)Execute(connection, "SELECT count(*) FROM sqlite_master WHERE type = 'table'", true) > 0;
        }

        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            Execute(connection, DbCreateDatabaseScript(GetDbProviderManifestToken(connection), storeItemCollection), false);
        }

        private static object Execute(DbConnection connection, string sql, bool scalar)
        {
            bool opened = connection.State != System.Data.ConnectionState.Open;
            if (opened)
            {
                connection.Open();
            }
            try
            {
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    return scalar ? command.ExecuteScalar() : command.ExecuteNonQuery();
                }
            }
            finally
            {
                if (opened)
                {
                    connection.Close();
                }
            }
        }
    }
}
