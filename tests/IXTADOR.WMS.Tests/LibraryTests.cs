/*
 * Checks shared library helpers that need no screens: turning entity lists into DataTables,
 * reading the JSON settings file or falling back to defaults, reading back a saved version id,
 * reading typed values from a data reader, and the due dates of two query entities. Each test
 * builds its own input and asserts on returned values; the settings and version tests also write
 * files, one in the temp folder and one beside the application.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Version;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;
using Newtonsoft.Json;
using Xunit;

namespace IXTADOR.WMS.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void ListToDataTableCopiesEveryPropertyOrOnlyTheListedOnesInOrder()
        {
            var list = new List<Supplier> { new Supplier { SCode = "S1", SName = "甲", TaxRate = 0.13m } };

            DataTable all = list.ListToDataTable<Supplier>();
            // One column per public property shows that every property is copied when no column
            // list is given.
            Assert.Equal(typeof(Supplier).GetProperties().Length, all.Columns.Count);
            // The column keeps the property's own type, so the decimal tax rate is not turned into
            // text.
            Assert.Equal(typeof(decimal), all.Columns["TaxRate"].DataType);
            Assert.Equal("S1", all.Rows[0]["SCode"]);

            // Keys are property names and values become the column captions; SName is listed
            // before SCode, so the expected column order follows this dictionary and not the
            // class.
            var cols = new Dictionary<string, string> { { "SName", "供应商名称" }, { "SCode", "供应商编码" } };
            DataTable listed = _Collection.ListToDataTable(list, cols);
            Assert.Equal(new[] { "供应商名称", "供应商编码" }, new[] { listed.Columns[0].ColumnName, listed.Columns[1].ColumnName });
            // Only the two listed properties become columns; the other Supplier properties are
            // left out.
            Assert.Equal(2, listed.Columns.Count);
            Assert.Equal("甲", listed.Rows[0][0]);
        }

        [Fact]
        public void SettingsComeFromTheSavedFileElseDefaults()
        {
            // A fresh GUID name in the temp folder means no file exists yet, so the defaults path
            // is taken.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".DLL");
            SystemConfig defaults = ConfigHelper.GetSettings(file, out bool isDefault);
            Assert.True(isDefault);
            Assert.True(defaults.UIConfig.FontSizeForGrid > 0);

            // The settings file is the JSON form of SystemConfig, so a file written by JsonConvert
            // is read back as saved settings.
            File.WriteAllText(file, JsonConvert.SerializeObject(new SystemConfig { UIConfig = new UIConfig { FontSizeForGrid = 12 } }));
            SystemConfig saved = ConfigHelper.GetSettings(file, out isDefault);
            // The file is removed before the asserts, so it does not stay behind when one of them
            // fails.
            File.Delete(file);
            Assert.False(isDefault);
            Assert.Equal(12, saved.UIConfig.FontSizeForGrid);
        }

        [Fact]
        public void VersionIdIsReadBackAsSavedAndMissingFileIsNotOk()
        {
            Assert.Null(ConfigHelper.GetVersionID(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".DLL"), out bool ok));
            Assert.False(ok);

            Guid vid = Guid.NewGuid();
            // The saved id is read back from VR.DLL in the startup folder, the file this call
            // writes.
            _Upgrade.SaveVersionToDLL(vid);
            Assert.Equal(vid.ToString(), ConfigHelper.GetVersionID(Application.StartupPath + "\\VR.DLL", out ok));
            Assert.True(ok);
        }

        [Fact]
        public void GetValueGivesDefaultForDbNull()
        {
            var table = new DataTable();
            table.Columns.Add("Qty", typeof(decimal));
            table.Rows.Add(DBNull.Value);
            using (IDataReader reader = table.CreateDataReader())
            {
                reader.Read();
                // A DBNull cell gives the type's default, 0 for decimal, instead of throwing on
                // the cast.
                Assert.Equal(0m, reader.GetValue<decimal>("Qty"));
            }
        }

        /// <summary>
        /// J51-J54: a due date is the end of the month it lands in, after the end of the month after plus the
        /// payment cycle, also when the month after is shorter than the one before it.
        /// </summary>
        [Fact]
        public void DueDatesEndTheMonthTheyLandIn()
        {
            var shipped = new Entity.Query.StockOut.PrdReceivablesDetail { StkOutTime = new DateTime(2026, 12, 13, 15, 0, 0) };
            var stockIn = new Entity.Query.MtrStockIn.MtrStkInNoPayQuery { ModifyTime = new DateTime(2026, 12, 31), PaymentCycle = 30 };
            // 13 Dec ends in the month after on 31 Jan; with no cycle set the date stays on 31
            // Jan.
            Assert.Equal(new DateTime(2027, 1, 31), shipped.CreditingTime);
            // 31 Jan plus 30 days is 2 Mar, and the end of March gives 31 Mar.
            Assert.Equal(new DateTime(2027, 3, 31), stockIn.PayTime);
            shipped.PaymentCycle = 15;
            stockIn.PaymentCycle = 0;
            // 31 Jan plus 15 days is 15 Feb, and February 2027 ends on the 28th.
            Assert.Equal(new DateTime(2027, 2, 28), shipped.CreditingTime);
            Assert.Equal(new DateTime(2027, 1, 31), stockIn.PayTime);
        }
    }
}
