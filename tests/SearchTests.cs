using System;
using System.Linq;
using WelveNix.DBModel.Area;
using WelveNix.DBModel.Organize;
using Xunit;

namespace WelveNix.DBModel.Tests
{
    public class SearchTests : DatabaseTest
    {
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
                new OrganizeInfo { OrganizeName = "Srch One", CityId = ningbo.CityId, AddTime = new DateTime(2020, 1, 5, 14, 0, 0) }.CreateAndFlush(db);
                new OrganizeInfo { OrganizeName = "Srch Two", CityId = wenzhou.CityId, AddTime = new DateTime(2020, 1, 6, 9, 0, 0) }.CreateAndFlush(db);
                new OrganizeInfo { OrganizeName = "Srch Three", CityId = ningbo.CityId, AddTime = new DateTime(2020, 1, 7) }.CreateAndFlush(db);
                OrganizeInfo gone = new OrganizeInfo { OrganizeName = "Srch Gone", CityId = ningbo.CityId, AddTime = new DateTime(2020, 1, 5, 15, 0, 0) };
                gone.CreateAndFlush(db);
                gone.LogicDelete(false, false, db);
                db.SaveChanges();

                // Default order: newest AddTime first; the logically deleted row stays out.
                Assert.Equal(new[] { "Srch Three", "Srch Two", "Srch One" }, Names(new OrganizeInfoSC { OrganizeNameLike = "Srch " }, db));
                Assert.Equal(new[] { "Srch Two" }, Names(new OrganizeInfoSC { OrganizeName = "Srch Two" }, db));

                // The ...Like text is read as a list of ids and as a name fragment.
                OrganizeInfoSC byCityId = new OrganizeInfoSC { OrganizeNameLike = "Srch ", MPCityIdCityNameLike = wenzhou.CityId.ToString() };
                Assert.Equal(new[] { "Srch Two" }, Names(byCityId, db));
                OrganizeInfoSC byCityName = new OrganizeInfoSC { OrganizeNameLike = "Srch ", MPCityIdCityNameLike = "ingb" };
                Assert.Equal(new[] { "Srch Three", "Srch One" }, Names(byCityName, db));
                Assert.Equal(2, OrganizeInfo.CountAll(byCityName, db));

                // The end date takes its whole day.
                OrganizeInfoSC range = new OrganizeInfoSC { OrganizeNameLike = "Srch ", AddTimeBegin = new DateTime(2020, 1, 5, 12, 0, 0), AddTimeEnd = new DateTime(2020, 1, 6, 8, 0, 0) };
                Assert.Equal(new[] { "Srch Two", "Srch One" }, Names(range, db));
                Assert.Equal(2, OrganizeInfo.CountAll(range, db));

                Assert.Equal(new[] { "Srch Two", "Srch Three", "Srch One" }, Names(new OrganizeInfoSC { OrganizeNameLike = "Srch ", Sort = "OrganizeName", Order = "desc" }, db));
                Assert.Equal(new[] { "Srch One", "Srch Three", "Srch Two" }, Names(new OrganizeInfoSC { OrganizeNameLike = "Srch ", Sort = "OrganizeName" }, db));

                OrganizeInfoSC secondPage = new OrganizeInfoSC { OrganizeNameLike = "Srch ", PageIndex = 2, PageSize = 2 };
                Assert.Equal(new[] { "Srch One" }, Names(secondPage, db));
                Assert.Equal(3, OrganizeInfo.CountAll(secondPage, db));
            }
        }
    }
}
