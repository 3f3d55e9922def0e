// Part of the SQL Server stand-in (stubs/SqlServer): registers the SQLite provider under the
// name "Microsoft.Data.Sqlite" that the connection string gives. Named in the config file as
// the entityFramework section's codeConfigurationType.
using System.Data.Entity;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public class SqliteConfiguration : DbConfiguration
    {
        public SqliteConfiguration()
        {
            SetProviderFactory("Microsoft.Data.Sqlite", SqliteFactory.Instance);
            SetProviderServices("Microsoft.Data.Sqlite", SqliteProviderServices.Instance);
        }
    }
}
