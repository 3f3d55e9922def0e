/*
 * Checks how model entities are written as JSON and XML and how ExcelHelperAr.ExportData lays out
 * a sheet. Each test builds entities in memory, serializes or exports them, then reads the output
 * back with Json.NET or NPOI and compares exact values. The tests share no state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LansumCommon;
using Newtonsoft.Json.Linq;
using NPOI.SS.UserModel;
using WelveNix.DBModel.Area;
using WelveNix.DBModel.Record;
using Xunit;

namespace WelveNix.DBModel.Tests
{
    public class SerializationTests
    {
        [Fact]
        public void ToJsonWritesDatesLongsAndDecimalsThroughTheConverters()
        {
            // AddTime and TempBeginTime get the same value, so their different formats below can
            // only come from how each property is written.
            var balance = new EmployeeBalance
            {
                RelId = 7,
                Point = 3.456m,
                TempPerson = 9007199254740993,
                AddTime = new DateTime(2026, 3, 4, 5, 6, 7),
                TempBeginTime = new DateTime(2026, 3, 4, 5, 6, 7),
            };

            JObject json = JObject.Parse(balance.ToJson());

            // Point must be a string rounded to two places: 3.456 becomes "3.46".
            Assert.Equal(JTokenType.String, json["Point"].Type);
            Assert.Equal("3.46", (string)json["Point"]);
            // 9007199254740993 is above 2^53, so a double could not hold it exactly; it must come
            // out as a string with every digit.
            Assert.Equal(JTokenType.String, json["TempPerson"].Type);
            Assert.Equal("9007199254740993", (string)json["TempPerson"]);
            Assert.Equal("2026-03-04 05:06:07", (string)json["AddTime"]);
            Assert.Equal("2026-03-04", (string)json["TempBeginTime"]);
            // TempPoint is never set but must still appear as an explicit null, while
            // IsLogicDelete must be left out.
            Assert.Equal(JTokenType.Null, json["TempPoint"].Type);
            Assert.Null(json["IsLogicDelete"]);
        }

        [Fact]
        public void ToXmlWritesTheEntityUnderItsOwnName()
        {
            var city = new CityInfo { CityId = 3, CityName = "Hangzhou", IsLogicDelete = true };

            string xml = city.ToXml();

            Assert.Contains("<CityInfo", xml);
            Assert.Contains("<CityId>3</CityId>", xml);
            Assert.Contains("<CityName>Hangzhou</CityName>", xml);
            // IsLogicDelete is true here, so its absence shows the property is skipped, not just
            // empty.
            Assert.DoesNotContain("IsLogicDelete", xml);
        }

        [Fact]
        public void ExportDataWritesTitleHeadersAndValues()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            var cities = new List<CityInfo>
            {
                new CityInfo { CityId = 1, CityName = "Hangzhou" },
                new CityInfo { CityId = 2, CityName = "Ningbo" },
            };
            var mappings = new List<ColumnMapping>
            {
                new ColumnMapping { DisplayName = "Id", ColumnName = "CityId" },
                new ColumnMapping { DisplayName = "Name", ColumnName = "CityName" },
            };

            ExcelHelperAr.ExportData(file, "Cities", cities, mappings);

            using (var stream = File.OpenRead(file))
            {
                // Row 0 holds the title, row 1 the display names in mapping order, and rows 2 and
                // 3 the cities. LastRowNum is zero-based, so 3 means four rows. CityId is read as
                // text.
                ISheet sheet = WorkbookFactory.Create(stream).GetSheetAt(0);
                Assert.Equal("Cities", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("Id", sheet.GetRow(1).GetCell(0).StringCellValue);
                Assert.Equal("Name", sheet.GetRow(1).GetCell(1).StringCellValue);
                Assert.Equal("1", sheet.GetRow(2).GetCell(0).StringCellValue);
                Assert.Equal("Ningbo", sheet.GetRow(3).GetCell(1).StringCellValue);
                Assert.Equal(3, sheet.LastRowNum);
            }
            File.Delete(file);
        }
    }
}
