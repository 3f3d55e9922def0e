/*
 * Checks edge cases. Setting IsLogicDelete before DeleteAndFlush gives a soft delete. Create with
 * a null context opens its own. The DecimalPrecision attribute is carried into the store model or
 * refused. The precision checks use PrecisionContext, a WelveNixDB that maps one extra entity per
 * type argument. Because of that, each argument gets a model of its own, built on the first access
 * to the metadata.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Linq;
using WelveNix.DBModel.Area;
using WelveNix.DBModel.Employee;
using WelveNix.DBModel.Repair;
using Xunit;

namespace WelveNix.DBModel.Tests
{
    public class FaultTests : DatabaseTest
    {
        [Fact]
        public void SoftDeleteMarksTheParentAndRemovesChildrenAndLeavesThatHaveNoDeleteTime()
        {
            long? cityId, repairId, logId;
            using (WelveNixDB db = new WelveNixDB())
            {
                CityInfo city = new CityInfo { CityName = "Soft parent" };
                city.CreateAndFlush(db);
                cityId = city.CityId;
                RepairInfo repair = new RepairInfo { RepairTitle = "Soft child", CityId = cityId };
                repair.CreateAndFlush(db);
                repairId = repair.RepairInfoId;
                EmployeeLog log = new EmployeeLog { IP = "127.0.0.1" };
                log.CreateAndFlush(db);
                logId = log.LogId;

                // With IsLogicDelete set, DeleteAndFlush only marks the city, as the DeleteTime
                // check below shows.
                city.IsLogicDelete = true;
                city.DeleteAndFlush(db);
                // EmployeeLog has no DeleteTime, so the same flag cannot mark it, and the row is
                // removed instead.
                log.IsLogicDelete = true;
                log.DeleteAndFlush(db);
            }
            using (WelveNixDB db = new WelveNixDB())
            {
                Assert.NotNull(CityInfo.TryFind(cityId, db).DeleteTime);
                // The repair under the soft-deleted city is removed as a row.
                Assert.Null(RepairInfo.TryFind(repairId, db));
                Assert.Null(EmployeeLog.TryFind(logId, db));
            }
        }

        [Fact]
        public void CreateWithoutAContextSavesWithTheDefaults()
        {
            CityInfo city = new CityInfo { CityName = "Own context" };
            // A null context makes Create open its own context and save there. The city is found
            // afterwards from a separate context with its defaults filled in.
            city.Create(null);

            using (WelveNixDB db = new WelveNixDB())
            {
                CityInfo found = CityInfo.TryFind(city.CityId, db);
                Assert.Equal("Own context", found.CityName);
                Assert.Equal(1, found.NavLevel);
                Assert.NotNull(found.SortNO);
            }
        }

        /// <summary>
        /// A valid pair: precision 10 with scale 4, which must appear unchanged on the store
        /// column.
        /// </summary>
        public class Priced
        {
            public long Id { get; set; }
            [DecimalPrecision(10, 4)]
            public decimal Amount { get; set; }
        }

        /// <summary>
        /// Precision 39 is above the 38 that SQL Server decimals allow.
        /// </summary>
        public class TooPrecise
        {
            public long Id { get; set; }
            [DecimalPrecision(39, 2)]
            public decimal Amount { get; set; }
        }

        /// <summary>
        /// A scale of 6 is larger than the precision of 4.
        /// </summary>
        public class ScaleAbovePrecision
        {
            public long Id { get; set; }
            [DecimalPrecision(4, 6)]
            public decimal Amount { get; set; }
        }

        /// <summary>
        /// WelveNixDB with one more entity, so that its model is built with that entity's attribute.
        /// </summary>
        public class PrecisionContext<T> : WelveNixDB where T : class
        {
            /// <summary>
            /// Database initialization is turned off, so these contexts never try to create or
            /// check tables for the extra entity. Only the model is needed.
            /// </summary>
            static PrecisionContext()
            {
                Database.SetInitializer<PrecisionContext<T>>(null);
            }

            /// <summary>
            /// Declaring the set adds T to the model built for this closed generic type.
            /// </summary>
            public DbSet<T> Items { get; set; }

            public EdmProperty Amount()
            {
                MetadataWorkspace workspace = ((IObjectContextAdapter)this).ObjectContext.MetadataWorkspace;
                // SSpace is the store model, so this reads the column facets after the attribute
                // was applied, not the CLR model.
                return workspace.GetItems<EntityType>(DataSpace.SSpace).Single(t => t.Name == typeof(T).Name).Properties["Amount"];
            }
        }

        [Fact]
        public void TheModelTakesTheDecimalPrecisionAndRejectsAnInvalidOne()
        {
            using (var db = new PrecisionContext<Priced>())
            {
                Assert.Equal((byte)10, db.Amount().Precision);
                Assert.Equal((byte)4, db.Amount().Scale);
            }
            using (var db = new PrecisionContext<TooPrecise>())
            {
                // The invalid attribute surfaces when the model is first built, which is this
                // first metadata access, and not at construction.
                Assert.Throws<InvalidOperationException>(() => db.Amount());
            }
            using (var db = new PrecisionContext<ScaleAbovePrecision>())
            {
                Assert.Throws<InvalidOperationException>(() => db.Amount());
            }
        }
    }
}
