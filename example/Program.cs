/*
 * Creates a city and two organizations under it, each with CreateAndFlush, and prints the values
 * that creation filled in. It then searches for one page of organizations and prints it as JSON.
 * Last, it deletes the city logically with cascade and counts again. Everything runs in one
 * WelveNixDB context, and the context is disposed at the end.
 */
using System;
using System.Linq;
using WelveNix.DBModel.Area;
using WelveNix.DBModel.Organize;

namespace WelveNix.DBModel.Example
{
    /// <summary>
    /// Creates a city with two organizations, searches and counts them, prints one as JSON, then
    /// deletes the city logically with cascade.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            using (WelveNixDB db = new WelveNixDB())
            {
                CityInfo city = new CityInfo { CityName = "Hangzhou" };
                city.CreateAndFlush(db);
                Console.WriteLine("Created city {0} {1}: NavLevel {2}, SortNO {3}, added {4}", city.CityId, city.CityName, city.NavLevel, city.SortNO, city.AddTime);
                foreach (string name in new[] { "West Lake Depot", "Lake Shore Office" })
                {
                    OrganizeInfo organize = new OrganizeInfo { OrganizeName = name, CityId = city.CityId };
                    organize.CreateAndFlush(db);
                    Console.WriteLine("Created organization {0} {1}", organize.OrganizeId, organize.OrganizeName);
                }

                // PageSize 1 keeps only one of the two matching rows, so Single does not throw.
                // CountAll is not paged, as SearchTests shows, so the count printed is 2.
                OrganizeInfoSC sc = new OrganizeInfoSC { OrganizeNameLike = "Lake", CityIdArr = new[] { city.CityId }, PageIndex = 1, PageSize = 1 };
                OrganizeInfo first = OrganizeInfo.SearchAll(sc, db).Single();
                Console.WriteLine("Organizations named like 'Lake', page 1 of size 1: {0}; count {1}", first.OrganizeName, OrganizeInfo.CountAll(sc, db));
                Console.WriteLine(first.ToJson());

                // The second flag asks for the cascade, so the organizations are marked too.
                // Passing true and false instead throws ExistSubElementsException here, because
                // the city has children.
                city.LogicDelete(true, true, db);
                // LogicDelete only changes tracked entities; nothing reaches the database until
                // SaveChanges.
                db.SaveChanges();
                // The organizations now carry a DeleteTime, and logically deleted organizations
                // stay out of searches, so their count is expected to be 0.
                Console.WriteLine("After the city's logical delete: cities found {0}, organizations found {1}",
                    CityInfo.CountAll(new CityInfoSC { CityIdArr = new[] { city.CityId } }, db),
                    OrganizeInfo.CountAll(new OrganizeInfoSC { CityIdArr = new[] { city.CityId } }, db));
            }
        }
    }
}
