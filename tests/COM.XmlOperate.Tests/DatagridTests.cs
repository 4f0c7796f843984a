/*
 * Exercises DatagridColHelper and MyColumnLayout. The helper reads groups, grids and columns from
 * a user-settings document held by an HSXmlReader, merges column updates into them and writes them
 * back into the same document, so most tests here run on an in-memory XmlDocument with no file.
 * The last test writes an encrypted column layout file, reads it through
 * MyColumnLayout.CreateInstance, and checks every attribute it maps and the defaults for those
 * left out.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using HSUCF.Tools;
using Xunit;

namespace COM.XmlOperate.Tests
{
    [Collection("config files")]
    public class DatagridTests : ConfigFiles
    {
        /// <summary>
        /// One grid with three columns; price has Visibility False, so it is expected among all
        /// columns but not among the visible ones.
        /// </summary>
        private const string userSettings =
            "<UserSettings><DatagridGroup><Group Name=\"Trade\"><Datagrid Name=\"dgHold\">" +
            "<Col Name=\"code\" Order=\"0\" FontFamily=\"宋体\" Basic=\"True\" Header=\"代码\" Width=\"80\" Visibility=\"True\"/>" +
            "<Col Name=\"name\" Order=\"1\" FontFamily=\"宋体\" Basic=\"False\" Header=\"名称\" Width=\"90\" Visibility=\"True\"/>" +
            "<Col Name=\"price\" Order=\"2\" FontFamily=\"宋体\" Basic=\"False\" Header=\"价格\" Width=\"70\" Visibility=\"False\"/>" +
            "</Datagrid></Group></DatagridGroup></UserSettings>";

        private static DatagridColHelper Read(XmlDocument doc)
        {
            DatagridColHelper helper = new DatagridColHelper();
            // ReadConfigXml is called without an XPath here, and is expected to read every Group
            // under UserSettings/DatagridGroup.
            helper.ReadConfigXml(new HSXmlReader { Document = doc });
            return helper;
        }

        private static XmlDocument Load(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc;
        }

        [Fact]
        public void ColumnSettingsAreUpdatedSavedAndReadBack()
        {
            XmlDocument doc = Load(userSettings);
            DatagridColHelper helper = Read(doc);
            Assert.Equal(new[] { "code", "name" }, helper.LstGroup[0].GetDatagrid("dgHold").GetVisibleColumns().Keys);

            // The orders move to price 0, name 1 and code 2, and the width of code changes from 80
            // to 60.
            helper.UpdataDatagridCol("Trade", "dgHold", new List<ConfigCol>
            {
                new ConfigCol { Name = "price", Order = 0, Header = "价格", Vis = false, Width = 70, FontFamily = "宋体" },
                new ConfigCol { Name = "code", Order = 2, Header = "代码", Vis = true, Width = 60, FontFamily = "宋体" },
                new ConfigCol { Name = "name", Order = 1, Header = "名称", Vis = true, Width = 90, FontFamily = "宋体" }
            });
            // SaveConfigXml writes into the document it is given, so a second Read of doc sees the
            // update.
            helper.SaveConfigXml(doc);

            // A single Group node after saving shows that the save replaces the Trade group rather
            // than adding a second one.
            Assert.Single(doc.SelectNodes("UserSettings/DatagridGroup/Group"));
            ConfigDatagrid grid = Read(doc).LstGroup.Single(a => a.GroupName == "Trade").GetDatagrid("dgHold");
            // Visible columns come back by Order: name (1) before code (2), with price left out as
            // invisible.
            Assert.Equal(new[] { "name", "code" }, grid.GetVisibleColumns().Keys);
            Assert.Equal(60, grid.GetCol("code").Width);
            // The invisible price column is still kept, so all three columns remain.
            Assert.Equal(3, grid.GetAllColumns().Count);
        }

        [Fact]
        public void GroupsAreReadAtTheGivenXPath()
        {
            DatagridColHelper helper = new DatagridColHelper();
            // The added Quote group is empty; the XPath argument limits reading to that group, so
            // Trade is not loaded.
            helper.ReadConfigXml(new HSXmlReader { Document = Load(userSettings.Replace("</DatagridGroup>", "<Group Name=\"Quote\"/></DatagridGroup>")) },
                "UserSettings/DatagridGroup/Group[@Name='Quote']");

            Assert.Equal(new[] { "Quote" }, helper.LstGroup.Select(a => a.GroupName));
        }

        [Fact]
        public void EmptyAttributesReadAsDefaults()
        {
            // Every numeric and boolean attribute is an empty string here.
            DatagridColHelper helper = Read(Load(
                "<UserSettings><DatagridGroup><Group Name=\"G\"><Datagrid Name=\"D\">" +
                "<Col Name=\"c\" Order=\"\" FontFamily=\"\" Basic=\"\" Header=\"C\" Width=\"\" Visibility=\"\"/>" +
                "</Datagrid></Group></DatagridGroup></UserSettings>"));

            ConfigCol col = helper.LstGroup[0].GetDatagrid("D").GetCol("c");
            // An empty Order reads as -1 and an empty Width as 0, while empty Basic and Visibility
            // both read as true.
            Assert.Equal(-1, col.Order);
            Assert.Equal(0, col.Width);
            Assert.True(col.Basic);
            Assert.True(col.Vis);
        }

        [Fact]
        public void UpdateAddsMissingColumnsAndIgnoresUnknownGrids()
        {
            DatagridColHelper helper = Read(Load(userSettings));

            // amount is not among the three read columns and is expected to be added to dgHold
            // with the given header.
            helper.UpdataDatagridCol("Trade", "dgHold", new List<ConfigCol> { new ConfigCol { Name = "amount", Header = "数量", Order = 3, Vis = true } });
            // dgOther is not a grid of the Trade group, so this update is expected to change
            // nothing and create no grid.
            helper.UpdataDatagridCol("Trade", "dgOther", new List<ConfigCol> { new ConfigCol { Name = "x", Header = "X" } });

            ConfigDatagrid grid = helper.LstGroup[0].GetDatagrid("dgHold");
            Assert.Equal("数量", grid.GetCol("amount").Header);
            Assert.Null(grid.GetCol("x"));
            Assert.Null(helper.LstGroup[0].GetDatagrid("dgOther"));
        }

        [Fact]
        public void ColumnLayoutGivesColumnsWithDefaults()
        {
            // Write encrypts the layout, and CreateInstance is expected to read the file at
            // Const.DataGridConfig_Path by itself.
            Write(Const.DataGridConfig_Path,
                "<ColumnLayout><Group Name=\"330300\"><Grid Name=\"dgHold\">" +
                "<Column colName=\"entrust_bs\" colValue=\"bs\" HeaderText=\"方向\" DisplayIndex=\"2\" Visible=\"False\" Width=\"80\" alignment=\"Left\"" +
                " CanSort=\"False\" CoverterPara=\"entrust_bs\" DisplayFormat=\"{0:F2}\" ColType=\"Button\"/>" +
                "<Column colName=\"stock_name\" HeaderText=\"名称\"/></Grid></Group></ColumnLayout>");

            MyColumnLayout layout = MyColumnLayout.CreateInstance();
            Assert.Null(layout.FindGroupByName("1"));
            MyGridGroup group = layout.FindGroupByName("330300");
            Assert.Null(group.FindGridByName("dgOther"));
            List<MyGrid.Column> columns = group.FindGridByName("dgHold").ColumnList;

            MyGrid.Column set = columns[0];
            // The full column maps each attribute in turn: DisplayIndex to an int, Visible and
            // CanSort to bools, Width to a double, alignment to Halignment and ColType to the
            // ColType enum.
            Assert.Equal(new object[] { "entrust_bs", "bs", "方向", 2, false, 80.0, "Left", false, "entrust_bs", "{0:F2}", ColType.Button },
                new object[] { set.ColName, set.ColValue, set.HeaderText, set.DisplayIndex, set.Visible, set.Width, set.Halignment, set.CanSort, set.CoverterPara, set.DisplayFormat, set.ColumnType });
            MyGrid.Column bare = columns[1];
            // The bare column gives the defaults: a null ColValue, index 0, visible, width 100,
            // alignment middle, sortable, an empty converter parameter, format {0} and a TextBlock
            // column.
            Assert.Equal(new object[] { "stock_name", null, "名称", 0, true, 100.0, "middle", true, string.Empty, "{0}", ColType.TextBlock },
                new object[] { bare.ColName, bare.ColValue, bare.HeaderText, bare.DisplayIndex, bare.Visible, bare.Width, bare.Halignment, bare.CanSort, bare.CoverterPara, bare.DisplayFormat, bare.ColumnType });
        }
    }
}
