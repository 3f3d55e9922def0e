/*
 * Checks what creation fills in: ids assigned by the code in sequence, the identity key read back
 * from the database, the defaults for NavLevel, SortNO and the times, and TryFind's lookup by key.
 * Each test works in WelveNixDB contexts on the database file that DatabaseTest empties when the
 * run starts.
 */
using System;
using WelveNix.DBModel.Area;
using WelveNix.DBModel.Employee;
using Xunit;

namespace WelveNix.DBModel.Tests
{
    public class CreateAndFindTests : DatabaseTest
    {
        [Fact]
        public void CreateAndFlushFillsTheDefaultsAndTheNextCodeAssignedId()
        {
            using (WelveNixDB db = new WelveNixDB())
            {
                CityInfo first = new CityInfo { CityName = "Create first" };
                first.CreateAndFlush(db);
                CityInfo second = new CityInfo { CityName = "Create second", NavLevel = 3 };
                second.CreateAndFlush(db);

                Assert.NotNull(first.CityId);
                // Ids and SortNO both go up by exactly one from one created city to the next.
                Assert.Equal(first.CityId + 1, second.CityId);
                Assert.Equal(first.SortNO + 1, second.SortNO);
                // NavLevel defaults to 1 when it is not given and is kept when it is, as 3 below
                // shows.
                Assert.Equal(1, first.NavLevel);
                Assert.Equal(3, second.NavLevel);
                Assert.NotNull(first.AddTime);
                Assert.NotNull(first.UpdateTime);
            }
            using (WelveNixDB db = new WelveNixDB())
            {
                // A new context counts both saved cities by the name fragment "Create ".
                Assert.Equal(2, CityInfo.CountAll(new CityInfoSC { CityNameLike = "Create " }, db));
            }
        }

        [Fact]
        public void CreateGivesEachNewRowOfOneContextItsOwnId()
        {
            using (WelveNixDB db = new WelveNixDB())
            {
                CityInfo first = new CityInfo { CityName = "Unsaved first" };
                // Create does not save, yet the second unsaved city of the same context must not
                // get the first one's id.
                first.Create(db);
                CityInfo second = new CityInfo { CityName = "Unsaved second" };
                second.Create(db);
                db.SaveChanges();

                // After a single SaveChanges the two ids are still consecutive.
                Assert.Equal(first.CityId + 1, second.CityId);
            }
        }

        [Fact]
        public void CreateAndFlushTakesTheIdentityKeyFromTheDatabase()
        {
            using (WelveNixDB db = new WelveNixDB())
            {
                // EmployeeLog gets its key from the database identity, and the key is read back
                // after the flush.
                EmployeeLog first = new EmployeeLog { IP = "127.0.0.1" };
                first.CreateAndFlush(db);
                EmployeeLog second = new EmployeeLog { IP = "127.0.0.1" };
                second.CreateAndFlush(db);

                Assert.True(first.LogId > 0);
                Assert.Equal(first.LogId + 1, second.LogId);
                Assert.NotNull(first.AddTime);
            }
        }

        [Fact]
        public void TryFindFindsByKeyAlsoALogicallyDeletedRow()
        {
            long? id;
            using (WelveNixDB db = new WelveNixDB())
            {
                CityInfo city = new CityInfo { CityName = "Find me" };
                city.CreateAndFlush(db);
                id = city.CityId;
                // With both flags false, only this row is marked.
                city.LogicDelete(false, false, db);
                db.SaveChanges();
            }
            using (WelveNixDB db = new WelveNixDB())
            {
                // TryFind goes by key and still returns the logically deleted city.
                CityInfo found = CityInfo.TryFind(id, db);

                Assert.Equal("Find me", found.CityName);
                Assert.NotNull(found.DeleteTime);
                // A key that no row has gives null, not an exception.
                Assert.Null(CityInfo.TryFind(id + 1000, db));
            }
        }
    }
}
