/*
 * Checks XMLOperate's readers and writers: stock column headers read from a plain file and then
 * rewritten, optional stock plates saved and read back, plates with an empty or repeated name
 * skipped, and the menu tree whose middle-man entry depends on GlobalData.MiddleMan.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using COM.Model;
using Xunit;

namespace COM.XmlOperate.Tests
{
    [Collection("config files")]
    public class XMLOperateTests : ConfigFiles
    {
        private const string columnsPath = "Config/test/StockColumns.xml";

        [Fact]
        public void StockColumnsAreReadAndRewritten()
        {
            // This file is plain, not encrypted, as GetStockColumns and the node rewrite are
            // expected to read it directly.
            Write(columnsPath, "<Columns><Quote><ProdCode>代码</ProdCode><Price>价格</Price></Quote></Columns>", plain: true);

            StockColumns columns = XMLOperate.Instance.GetStockColumns(columnsPath, "Columns/Quote", XMLTag.XML_PLUG_QUOTA, XMLTag.XML_FUNC_QUOTA);
            // Child element names become the header keys in file order, and their text becomes the
            // header texts.
            Assert.Equal(new[] { "ProdCode", "Price" }, columns.GridHeader.Keys);
            Assert.Equal("价格", columns.GridHeader["Price"]);

            // Rewriting the node with Amount is expected to replace its children: afterwards only
            // Amount is read, and ProdCode and Price are gone.
            Assert.True(XMLOperate.Instance.CreateOrUpdateXmlNodeByXPath(columnsPath, "Columns/Quote", new Dictionary<string, string> { { "Amount", "数量" } }));
            Assert.Equal(new Dictionary<string, string> { { "Amount", "数量" } }, XMLOperate.Instance.ReadXmlNode(columnsPath, "Columns/Quote"));
        }

        [Fact]
        public void RewritingAMissingFileFails()
        {
            // A file that does not exist gives false rather than throwing.
            Assert.False(XMLOperate.Instance.CreateOrUpdateXmlNodeByXPath("Config/test/Missing.xml", "Columns/Quote", new Dictionary<string, string>()));
        }

        [Fact]
        public void OptionalStocksAreSavedAndReadBack()
        {
            Write(Const.SYSTEM_SETTING_PATH, "<UserSettings><OptionalPlate><Plate Name=\"旧\"><Stock ProdCode=\"000001\" HqTypeCode=\"2\"/></Plate></OptionalPlate></UserSettings>");

            // SaveOptionalStock writes to the settings path under the AppDomain's BaseDirectory,
            // so it runs in the client domain.
            InClientDomain(() =>
            {
                XMLOperate.Instance.SaveOptionalStock(new Dictionary<string, ObservableCollection<Stock>>
                {
                    { "自选", new ObservableCollection<Stock> { new Stock { ProdCode = "600000", HqTypeCode = "1" }, new Stock { ProdCode = "600001", HqTypeCode = "1" } } }
                });
                return null;
            });

            // Reading back shows the saved plate in place of the old one: only 自选 remains, with
            // both stocks in their given order.
            var plates = XMLOperate.Instance.GetOptionalPlate(Const.SYSTEM_SETTING_PATH, Const.OPTIONAL_PLATE_NODE);
            Assert.Equal(new[] { "自选" }, plates.Keys);
            Assert.Equal(new[] { "600000/1", "600001/1" }, plates["自选"].Select(a => a.ProdCode + "/" + a.HqTypeCode));
        }

        [Fact]
        public void OptionalPlatesWithoutNameOrRepeatedAreSkipped()
        {
            Write(Const.SYSTEM_SETTING_PATH,
                "<UserSettings><OptionalPlate><Plate Name=\"\"><Stock ProdCode=\"1\" HqTypeCode=\"1\"/></Plate>" +
                "<Plate Name=\"A\"><Stock ProdCode=\"2\" HqTypeCode=\"1\"/></Plate><Plate Name=\"A\"><Stock ProdCode=\"3\" HqTypeCode=\"1\"/></Plate></OptionalPlate></UserSettings>");

            // The plate with an empty name is skipped, and of the two named A only the first,
            // holding stock 2, is kept.
            var plates = XMLOperate.Instance.GetOptionalPlate(Const.SYSTEM_SETTING_PATH, Const.OPTIONAL_PLATE_NODE);

            Assert.Equal(new[] { "A" }, plates.Keys);
            Assert.Equal("2", plates["A"].Single().ProdCode);
        }

        [Fact]
        public void MiddleManApplyMenuShowsOnlyForMiddleMen()
        {
            const string menuPath = "Config/test/TradeMenu.xml";
            Write(menuPath,
                "<Menus><Func ID=\"Trade\" Name=\"交易\" IconResourceKey=\"t\"/><Func ID=\"Query\" Name=\"查询\" IconResourceKey=\"q\">" +
                "<Func ID=\"CTMiddleManApply\" Name=\"佣金申请\" IconResourceKey=\"a\"/><Func ID=\"QueryHold\" Name=\"持仓\" IconResourceKey=\"h\"/></Func></Menus>");

            // With MiddleMan 0 the CTMiddleManApply entry is left out of the children of Query.
            GlobalData.MiddleMan = "0";
            List<MenuInfoStrID> menus = XMLOperate.GetMenuInfoByXml(menuPath, "Menus/Func");
            Assert.Equal(new[] { "Trade", "Query" }, menus.Select(a => a.ID));
            Assert.Equal(new[] { "QueryHold" }, menus[1].Children.Select(a => a.ID));
            // parentIndex is the position of the parent, Query, in the top-level list.
            Assert.Equal(1, menus[1].Children[0].parentIndex);

            GlobalData.MiddleMan = "1";
            menus = XMLOperate.GetMenuInfoByXml(menuPath, "Menus/Func");
            // With MiddleMan 1 the entry is shown, ahead of QueryHold as in the file.
            Assert.Equal(new[] { "CTMiddleManApply", "QueryHold" }, menus[1].Children.Select(a => a.ID));
        }
    }
}
