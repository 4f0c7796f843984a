/*
 * Checks that pending pre-orders are saved into UserAccount.xml under the current user and loaded
 * back. Each run sets GlobalData.UserId and calls SpotSaleXmlHelper inside a separate AppDomain,
 * so the helper's static lists and the user id start fresh there; the test then opens the saved
 * file from its own domain to check which PreOrder entries it holds.
 */
using System;
using System.Linq;
using System.Xml;
using COM.Model;
using COM.Model.TradeModel;
using Xunit;

namespace COM.XmlOperate.Tests
{
    [Collection("config files")]
    public class PreOrderTests : ConfigFiles
    {
        private const string path = @"Config\user\UserAccount.xml";

        private const string oldOrder = "<Orders Apply=\"Buy\"><Order StockCode=\"000001\" StockName=\"平安银行\" IsNoName=\"False\" TradeAccount=\"T1\" Price=\"9.5\" Amount=\"200\" JQNo=\"\" JQNum=\"\" MarkOrTransfer=\"1\"/></Orders>";

        /// <summary>
        /// Three starting files: an order of u1 to be replaced, an order of u2 to be kept beside
        /// the new one, and no PreOrders node at all.
        /// </summary>
        [Theory]
        [InlineData("<OperatorList><PreOrders><PreOrder Account=\"u1\">" + oldOrder + "</PreOrder></PreOrders></OperatorList>")]
        [InlineData("<OperatorList><PreOrders><PreOrder Account=\"u2\">" + oldOrder + "</PreOrder></PreOrders></OperatorList>")]
        [InlineData("<OperatorList/>")]
        public void PreOrdersAreSavedForTheUserAndLoadedAgain(string userAccountXml)
        {
            Write(path, userAccountXml);

            object loaded = InClientDomain(() =>
            {
                // The user is set before loading, since orders are read and saved under the
                // PreOrder whose Account equals UserId.
                GlobalData.UserId = "u1";
                SpotSaleXmlHelper.LoadPreXml();
                var orders = SpotSaleXmlHelper.GetPreLst("Buy");
                // Clearing the loaded list drops the old 000001 order, so only 600000 is saved.
                orders.Clear();
                orders.Add(new HangPreBuyModel { StockCode = "600000", StockName = "浦发银行", TradeAccount = "T1", OrderPrice = 10.5m, OrderAmount = 100, JqNoInfo = "J1", JqNumInfo = "5", MarkOrTransfer = "0" });
                SpotSaleXmlHelper.SavePreXml();
                // Loading again after saving reads the order back from the file rather than from
                // the list just filled.
                SpotSaleXmlHelper.LoadPreXml();
                return string.Join(";", SpotSaleXmlHelper.GetPreLst("Buy").Select(a => string.Join(",", a.StockCode, a.StockName, a.IsNoName, a.TradeAccount, a.OrderPrice, a.OrderAmount, a.JqNoInfo, a.JqNumInfo, a.MarkOrTransfer)));
            });

            // IsNoName was never set on the new order, so it is expected to load as false.
            Assert.Equal(string.Join(",", "600000", "浦发银行", false, "T1", 10.5m, 100, "J1", "5", "0"), loaded);
            XmlDocument saved = DESCryptoService.GetDocument(path);
            Assert.Single(saved.SelectNodes("OperatorList/PreOrders/PreOrder[@Account='u1']/Orders/Order"));
            // The order of u2 survives only in the case whose file had it; saving for u1 leaves
            // other accounts alone.
            Assert.Equal(userAccountXml.Contains("u2") ? 1 : 0, saved.SelectNodes("OperatorList/PreOrders/PreOrder[@Account='u2']/Orders/Order").Count);
        }

        /// <summary>
        /// The first order lacks MarkOrTransfer and still loads; the second has a non-numeric
        /// Amount and loads as no order.
        /// </summary>
        [Theory]
        [InlineData("IsNoName=\"False\" TradeAccount=\"T1\" Price=\"9.5\" Amount=\"200\"", 1)]
        [InlineData("IsNoName=\"False\" TradeAccount=\"T1\" Price=\"9.5\" Amount=\"two hundred\" MarkOrTransfer=\"1\"", 0)]
        public void OrdersOfAnOlderOrDamagedFileAreKept(string orderAttributes, int loadedCount)
        {
            Write(path, "<OperatorList><PreOrders><PreOrder Account=\"u1\"><Orders Apply=\"Buy\"><Order StockCode=\"000001\" StockName=\"平安银行\" " + orderAttributes + "/></Orders></PreOrder></PreOrders></OperatorList>");

            object loaded = InClientDomain(() =>
            {
                GlobalData.UserId = "u1";
                SpotSaleXmlHelper.LoadPreXml();
                SpotSaleXmlHelper.SavePreXml();
                return SpotSaleXmlHelper.GetPreLst("Buy").Count;
            });

            Assert.Equal(loadedCount, loaded);
            // Either way the saved file still holds exactly one 000001 order, so an order that
            // failed to load is not dropped on save.
            Assert.Single(DESCryptoService.GetDocument(path).SelectNodes("OperatorList/PreOrders/PreOrder[@Account='u1']/Orders/Order[@StockCode='000001']"));
        }

        [Fact]
        public void PreOrdersAreNotSavedWithoutUser()
        {
            Write(path, "<OperatorList/>");

            InClientDomain(() =>
            {
                // With no user, SavePreXml is expected to write nothing, leaving the file as it
                // was written.
                GlobalData.UserId = null;
                SpotSaleXmlHelper.GetPreLst("Buy").Add(new HangPreBuyModel { StockCode = "600000" });
                SpotSaleXmlHelper.SavePreXml();
                return null;
            });

            Assert.Equal("<OperatorList />", DESCryptoService.GetDocument(path).OuterXml);
        }
    }
}
