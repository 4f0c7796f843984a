/*
 * Checks two text caches: main-window texts loaded by SaveMainTxt and found by XPath and Apply
 * name, and trade texts loaded by ReadTradeContent and found by business type, part and key, with
 * empty strings for anything not found.
 */
using Xunit;

namespace COM.XmlOperate.Tests
{
    [Collection("config files")]
    public class DisplayTextTests : ConfigFiles
    {
        [Fact]
        public void MainTextsAreReadByXPathAndApply()
        {
            Write(Const.SYSTEM_DISPLAYMAIN_PATH,
                "<MainDisplay><LoginWnd><Display Apply=\"Title\" Content=\"登录\"/><Display Apply=\"Ok\" Content=\"确定\"/></LoginWnd></MainDisplay>");

            // SaveMainTxt reads the main display file, so it runs only after the file is written.
            XMLForTxtHelper.SaveMainTxt();

            Assert.Equal("登录", XMLForTxtHelper.GetMainContent(TxtPathAndXPath.xpathLogin, "Title"));
            Assert.Equal(string.Empty, XMLForTxtHelper.GetMainContent(TxtPathAndXPath.xpathLogin, "Cancel"));
            // An XPath with no nodes and an Apply with no match both give an empty string.
            Assert.Equal(string.Empty, XMLForTxtHelper.GetMainContent("MainDisplay/Other/Display", "Title"));
            Assert.Equal(new[] { "Title", "Ok" }, XMLForTxtHelper.GetMainDictionary(TxtPathAndXPath.xpathLogin).Keys);
            Assert.Empty(XMLForTxtHelper.GetMainDictionary(TxtPathAndXPath.xpathColSet));
        }

        [Fact]
        public void TradeTextsAreReadByBusinessPartAndKey()
        {
            // The CancelApply item's Apply has spaces on each side, and the lookup of BtnSubmit
            // below is expected to match it all the same.
            Write(@"Config\sys\Dispaly\DisplayAllTrade.xml",
                "<Trades><Trade Name=\"SpotSale\">" +
                "<Part Name=\"EntrustBase\"><Item Apply=\"SubmitOrder\" Content=\"下单\"/><Item Apply=\"Delete\" Content=\"删除\"/></Part>" +
                "<Part Name=\"CancelApply\"><Item Apply=\" BtnSubmit \" Content=\"撤单\"/></Part></Trade></Trades>");

            XMLForTxtHelper.ReadTradeContent();

            Assert.Equal("撤单", IniOperate.GetDisplaySetting("CancelApply", "BtnSubmit", enumBizType.SpotSale));
            Assert.Equal(string.Empty, IniOperate.GetDisplaySetting("CancelApply", "Other", enumBizType.SpotSale));
            Assert.Equal(2, IniOperate.GetPagePartList(enumBizType.SpotSale, "EntrustBase").Count);
            // XMLCacheList takes its texts from the SpotSale trade: SubmitOrder from EntrustBase
            // and CancelOrder from the CancelApply BtnSubmit item, while SelectAll is empty and
            // LstTipBase is null because the file has neither.
            XMLCacheList texts = new XMLCacheList(enumBizType.SpotSale);
            Assert.Equal("下单", texts.SubmitOrder);
            Assert.Equal("撤单", texts.CancelOrder);
            Assert.Equal(string.Empty, texts.SelectAll);
            Assert.Null(texts.LstTipBase);
            // GetContentStr is expected to give an empty string for a null list.
            Assert.Equal(string.Empty, IniOperate.GetContentStr(texts.LstTipBase, "Tip"));
        }
    }
}
