using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelveNix.DBModel.Tests
{
    /// <summary>
    /// Base of the tests that go through WelveNixDB: the run starts from an empty database file,
    /// the one that App.config names.
    /// </summary>
    public abstract class DatabaseTest
    {
        static DatabaseTest()
        {
            File.Delete("tests.db");
        }
    }
}
