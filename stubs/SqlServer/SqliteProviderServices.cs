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
            SqliteCommand command = new SqliteCommand(TSqlTranslator.Translate(sqlCommand.CommandText));
            foreach (DbParameter parameter in sqlCommand.Parameters)
            {
                command.Parameters.Add(new SqliteParameter(parameter.ParameterName, parameter.Value));
            }
            return CreateCommandDefinition(command);
        }

        protected override DbCommand CloneDbCommand(DbCommand fromDbCommand)
        {
            SqliteCommand from = (SqliteCommand)fromDbCommand;
            SqliteCommand command = new SqliteCommand(from.CommandText);
            foreach (SqliteParameter parameter in from.Parameters)
            {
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
