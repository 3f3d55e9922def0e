/*
 * Checks SearchAll, CountAll and SearchOne through their SC criteria objects: exact names and name
 * fragments, id lists, date ranges, sorting, paging, and the variants that open their own context
 * when given null. It also checks the combined predicates of PredicateExtensions. The data is
 * created and flushed first, and searches then read it back in the same context.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using WelveNix.DBModel.Area;
using WelveNix.DBModel.Employee;
using WelveNix.DBModel.Organize;
using WelveNix.DBModel.Repair;
using Xunit;

namespace WelveNix.DBModel.Tests
{
    public class SearchTests : DatabaseTest
    {
        /// <summary>
        /// Keeps the result order, so the assertions also check sorting.
        /// </summary>
        private static string[] Names(OrganizeInfoSC sc, WelveNixDB db)
        {
            return OrganizeInfo.SearchAll(sc, db).Select(t => t.OrganizeName).ToArray();
        }

        [Fact]
        public void SearchAllAndCountAllApplyTheCriteriaTheOrderAndThePaging()
        {
            using (WelveNixDB db = new WelveNixDB())
            {
                CityInfo ningbo = new CityInfo { CityName = "Ningbo" };
                ningbo.CreateAndFlush(db);
                CityInfo wenzhou = new CityInfo { CityName = "Wenzhou" };
                wenzhou.CreateAndFlush(db);
                // AddTime is given explicitly and kept, so the default newest-first order is
                // fixed: Three, Two, One.
                new OrganizeInfo { OrganizeName = "Srch One", CityId = ningbo.CityId, AddTime = new DateTime(2020, 1, 5, 14, 0, 0) }.CreateAndFlush(db);
                new OrganizeInfo { OrganizeName = "Srch Two", CityId = wenzhou.CityId, AddTime = new DateTime(2020, 1, 6, 9, 0, 0) }.CreateAndFlush(db);
                new OrganizeInfo { OrganizeName = "Srch Three", CityId = ningbo.CityId, AddTime = new DateTime(2020, 1, 7) }.CreateAndFlush(db);
                OrganizeInfo gone = new OrganizeInfo { OrganizeName = "Srch Gone", CityId = ningbo.CityId, AddTime = new DateTime(2020, 1, 5, 15, 0, 0) };
                gone.CreateAndFlush(db);
                // Marked as deleted, so this row must not appear in any of the searches below.
                gone.LogicDelete(false, false, db);
                db.SaveChanges();

                // Default order: newest AddTime first; the logically deleted row stays out.
                Assert.Equal(new[] { "Srch Three", "Srch Two", "Srch One" }, Names(new OrganizeInfoSC { OrganizeNameLike = "Srch " }, db));
                // OrganizeName is an exact match, unlike OrganizeNameLike.
                Assert.Equal(new[] { "Srch Two" }, Names(new OrganizeInfoSC { OrganizeName = "Srch Two" }, db));

                // The ...Like text is read as a list of ids and as a name fragment.
                OrganizeInfoSC byCityId = new OrganizeInfoSC { OrganizeNameLike = "Srch ", MPCityIdCityNameLike = wenzhou.CityId.ToString() };
                // Wenzhou's id as text matches only organizations of that city.
                Assert.Equal(new[] { "Srch Two" }, Names(byCityId, db));
                OrganizeInfoSC byCityName = new OrganizeInfoSC { OrganizeNameLike = "Srch ", MPCityIdCityNameLike = "ingb" };
                // "ingb" does not parse as an id but matches Ningbo's name. This gives Three and
                // One, newest first, with Gone left out.
                Assert.Equal(new[] { "Srch Three", "Srch One" }, Names(byCityName, db));
                // CountAll applies the same criteria as SearchAll.
                Assert.Equal(2, OrganizeInfo.CountAll(byCityName, db));

                // The end date takes its whole day.
                OrganizeInfoSC range = new OrganizeInfoSC { OrganizeNameLike = "Srch ", AddTimeBegin = new DateTime(2020, 1, 5, 12, 0, 0), AddTimeEnd = new DateTime(2020, 1, 6, 8, 0, 0) };
                // The range runs from 5 Jan 12:00 to the end of 6 Jan. Two at 09:00 on 6 Jan is
                // in, although it is after 08:00. One at 14:00 on 5 Jan is in. Three on 7 Jan is
                // out.
                Assert.Equal(new[] { "Srch Two", "Srch One" }, Names(range, db));
                Assert.Equal(2, OrganizeInfo.CountAll(range, db));

                // Descending by name: "Two" sorts after "Three" because 'w' comes after 'h'.
                Assert.Equal(new[] { "Srch Two", "Srch Three", "Srch One" }, Names(new OrganizeInfoSC { OrganizeNameLike = "Srch ", Sort = "OrganizeName", Order = "desc" }, db));
                // Without Order the sort is ascending.
                Assert.Equal(new[] { "Srch One", "Srch Three", "Srch Two" }, Names(new OrganizeInfoSC { OrganizeNameLike = "Srch ", Sort = "OrganizeName" }, db));

                // Page 2 of size 2 skips the first two of the three rows, leaving only One.
                OrganizeInfoSC secondPage = new OrganizeInfoSC { OrganizeNameLike = "Srch ", PageIndex = 2, PageSize = 2 };
                Assert.Equal(new[] { "Srch One" }, Names(secondPage, db));
                // The count ignores paging and reports all 3 matches.
                Assert.Equal(3, OrganizeInfo.CountAll(secondPage, db));
            }
        }

        [Fact]
        public void SearchOneAndTheNullableSearchAllOpenTheirOwnContext()
        {
            long? repairId;
            using (WelveNixDB db = new WelveNixDB())
            {
                // The rows are flushed here and the context is disposed before the searches below
                // run without one.
                new EmployeeInfo { LoginName = "no-context" }.CreateAndFlush(db);
                RepairInfo repair = new RepairInfo { RepairTitle = "No context repair" };
                repair.CreateAndFlush(db);
                repairId = repair.RepairInfoId;
                new RepairPic { RepairInfoId = repairId, ImgUrl = "a.png" }.CreateAndFlush(db);
            }

            // With a null context, SearchOne and SearchAll open their own context and still see
            // the saved rows.
            Assert.Equal("no-context", EmployeeInfo.SearchOne(new EmployeeInfoSC { LoginName = "no-context" }, null).LoginName);
            Assert.Equal("a.png", RepairPic.SearchAll(new RepairPicSC { RepairInfoIdArr = new[] { repairId } }, null).Single().ImgUrl);
        }

        [Fact]
        public void TheIdListAndTheNameCriteriaFilter()
        {
            using (WelveNixDB db = new WelveNixDB())
            {
                ContentUpdateLog kept = new ContentUpdateLog { NewContent = "kept" };
                kept.CreateAndFlush(db);
                new ContentUpdateLog { NewContent = "other" }.CreateAndFlush(db);
                // An id list keeps only the listed rows.
                Assert.Equal(new[] { "kept" }, ContentUpdateLog.SearchAll(new ContentUpdateLogSC { ContentUpdateLogIdArr = new[] { kept.ContentUpdateLogId } }, db).Select(t => t.NewContent));

                new OrganizeState { OrganizeStateName = "State open" }.CreateAndFlush(db);
                new OrganizeState { OrganizeStateName = "State closed" }.CreateAndFlush(db);
                // The exact name picks one of the two states.
                Assert.Equal("State closed", OrganizeState.SearchAll(new OrganizeStateSC { OrganizeStateName = "State closed" }, db).Single().OrganizeStateName);
                // The fragment "open" matches "State open" only.
                Assert.Equal(1, OrganizeState.CountAll(new OrganizeStateSC { OrganizeStateNameLike = "open" }, db));
            }
        }

        [Fact]
        public void CombinedPredicatesKeepInnerLambdasAndShortCircuit()
        {
            string[] names = { "Inner" };
            // A combined predicate must keep a nested lambda over a captured array working after
            // Compile.
            Func<CityInfo, bool> inner = PredicateExtensions.True<CityInfo>().And(t => names.Any(n => n == t.CityName)).Compile();
            Assert.True(inner(new CityInfo { CityName = "Inner" }));

            Expression<Func<CityInfo, bool>> named = t => t.CityName != null;
            // And short-circuits: the null name makes the first part false, so Length is never
            // read and no exception occurs.
            Assert.False(named.And(t => t.CityName.Length > 0).Compile()(new CityInfo()));
            // Or short-circuits as well: the null check is already true, so the Length test is
            // skipped.
            Assert.True(PredicateExtensions.False<CityInfo>().Or(t => t.CityName == null).Or(t => t.CityName.Length > 0).Compile()(new CityInfo()));
        }
    }
}
