/*
 * Checks how entities change or leave the database: update, physical delete, logical delete with
 * and without cascade, delete by key text, and the duplicate check in IsValid. Most tests write in
 * one WelveNixDB and read back in a new one. That way the assertions see what was saved, not what
 * the first context still tracks.
 */
using LansumCommon;
using WelveNix.DBModel.Area;
using WelveNix.DBModel.Employee;
using WelveNix.DBModel.Organize;
using WelveNix.DBModel.Repair;
using Xunit;

namespace WelveNix.DBModel.Tests
{
    public class ChangeTests : DatabaseTest
    {
        /// <summary>
        /// CreateAndFlush saves at once, so CityId is filled when the city is returned.
        /// </summary>
        private static CityInfo NewCity(string name, WelveNixDB db)
        {
            CityInfo city = new CityInfo { CityName = name };
            city.CreateAndFlush(db);
            return city;
        }

        [Fact]
        public void UpdateAndFlushSavesTheChange()
        {
            long? id;
            using (WelveNixDB db = new WelveNixDB())
            {
                CityInfo city = NewCity("Before", db);
                id = city.CityId;
                city.CityName = "After";
                // UpdateAndFlush saves immediately; the second context below proves the new name
                // reached the database.
                city.UpdateAndFlush(db);
            }
            using (WelveNixDB db = new WelveNixDB())
            {
                Assert.Equal("After", CityInfo.TryFind(id, db).CityName);
            }
        }

        [Fact]
        public void DeleteAndFlushRemovesTheRow()
        {
            long? id;
            using (WelveNixDB db = new WelveNixDB())
            {
                CityInfo city = NewCity("Removed", db);
                id = city.CityId;
                // DeleteAndFlush removes the row physically, so TryFind in a fresh context gives
                // null.
                city.DeleteAndFlush(db);
            }
            using (WelveNixDB db = new WelveNixDB())
            {
                Assert.Null(CityInfo.TryFind(id, db));
            }
        }

        [Fact]
        public void LogicDeleteWithCascadeMarksTheOrganizationsAndRemovesTheRepairs()
        {
            long? cityId, organizeId, repairId;
            using (WelveNixDB db = new WelveNixDB())
            {
                CityInfo city = NewCity("Cascade", db);
                cityId = city.CityId;
                OrganizeInfo organize = new OrganizeInfo { OrganizeName = "Cascade child", CityId = cityId };
                organize.CreateAndFlush(db);
                organizeId = organize.OrganizeId;
                RepairInfo repair = new RepairInfo { RepairTitle = "Cascade repair", CityId = cityId };
                repair.CreateAndFlush(db);
                repairId = repair.RepairInfoId;

                // The first flag turns on the handling of children and the second allows the
                // cascade. Nothing is saved until SaveChanges.
                city.LogicDelete(true, true, db);
                db.SaveChanges();
            }
            using (WelveNixDB db = new WelveNixDB())
            {
                // The city and the organization keep their rows and only get a DeleteTime.
                Assert.NotNull(CityInfo.TryFind(cityId, db).DeleteTime);
                Assert.NotNull(OrganizeInfo.TryFind(organizeId, db).DeleteTime);
                // The repair, unlike the organization, is removed as a row, so the cascade treats
                // the child types differently.
                Assert.Null(RepairInfo.TryFind(repairId, db));
            }
        }

        [Fact]
        public void LogicDeleteWithTheCheckRefusesARowThatHasChildren()
        {
            long? cityId;
            using (WelveNixDB db = new WelveNixDB())
            {
                CityInfo city = NewCity("Checked", db);
                cityId = city.CityId;
                new OrganizeInfo { OrganizeName = "Checked child", CityId = cityId }.CreateAndFlush(db);

                // With child handling on but no cascade, an existing organization makes
                // LogicDelete throw.
                Assert.Throws<ExistSubElementsException>(() => city.LogicDelete(true, false, db));
                // Saving after the exception must leave the city unmarked, which shows that the
                // refusal happened before any change.
                db.SaveChanges();
            }
            using (WelveNixDB db = new WelveNixDB())
            {
                Assert.Null(CityInfo.TryFind(cityId, db).DeleteTime);
            }
        }

        [Fact]
        public void DeleteByPrimaryKeyDeletesByTheKeyTextAndIgnoresAText()
        {
            long? id;
            using (WelveNixDB db = new WelveNixDB())
            {
                id = NewCity("By key", db).CityId;
            }
            using (WelveNixDB db = new WelveNixDB())
            {
                // Text that is not a number is ignored without an exception, and no row is
                // touched.
                CityInfo.DeleteByPrimaryKey("not a number", false, db);
                db.SaveChanges();
                Assert.Null(CityInfo.TryFind(id, db).DeleteTime);

                // With false as the flag this is a logical delete: the row stays and gets a
                // DeleteTime, as checked below.
                CityInfo.DeleteByPrimaryKey(id.ToString(), false, db);
                db.SaveChanges();
            }
            using (WelveNixDB db = new WelveNixDB())
            {
                Assert.NotNull(CityInfo.TryFind(id, db).DeleteTime);
            }
        }

        [Fact]
        public void IsValidRefusesADuplicateOpenidButNotTheRowItselfNorASharedGenderOrExpiry()
        {
            using (WelveNixDB db = new WelveNixDB())
            {
                OAuthUser saved = new OAuthUser { Openid = "openid-1", NickName = "first", Access_Token = "token-1", Refresh_Token = "refresh-1", Expires_In = new System.DateTime(2026, 1, 1), Re_Expires_In = new System.DateTime(2026, 2, 1) };
                saved.CreateAndFlush(db);
                // The saved row itself must not count as its own duplicate, so IsValid passes
                // without throwing.
                saved.IsValid(db);

                OAuthUser duplicate = new OAuthUser { Openid = "openid-1", NickName = "second", Access_Token = "token-2", Refresh_Token = "refresh-2", Expires_In = new System.DateTime(2026, 1, 2), Re_Expires_In = new System.DateTime(2026, 2, 2) };
                // Another row with the same Openid fails, and the message names the Openid field.
                ModelException error = Assert.Throws<ModelException>(() => duplicate.IsValid(db));
                Assert.Contains("Openid", error.Message);

                // Gender and expiry times are shared by many users.
                duplicate.Openid = "openid-2";
                // Unionid and HeadImageUrl change too, so only Sex and the two expiry times still
                // match the saved row.
                duplicate.Unionid = "union-2";
                duplicate.HeadImageUrl = "head-2";
                duplicate.Sex = saved.Sex = 1;
                duplicate.Expires_In = saved.Expires_In;
                duplicate.Re_Expires_In = saved.Re_Expires_In;
                // The saved row is updated first so that the database really holds the shared Sex
                // value when IsValid compares.
                saved.UpdateAndFlush(db);
                duplicate.IsValid(db);
            }
        }
    }
}
