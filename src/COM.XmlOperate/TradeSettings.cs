/*
 * Holds trade configuration read from XML: a flat list of named key/value terms, plus static
 * accessors for shortcut keys and option flags of the "SpotSale" section. TradeKeyValues fills its
 * shared list from the trade/KeyValues nodes of a document, or one entry at a time through Add2Ex.
 * GetDictionValue then returns the value of the first entry matching a name and key. TradeSettings
 * reads XmlGrobal.TradeKey and XmlGrobal.OrdRansact on every property get, so those have to be
 * loaded before any property is read. The continuous-order flags fall back to a default when their
 * key is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Xml;
using HSUCF.Tools;

namespace COM.XmlOperate
{
    /// <summary>
    /// One term: Name is the group it came from (the KeyValues node's Name attribute), and Key and
    /// Value come from a child node.
    /// </summary>
    public class TradeKeyValueModel
    {
        public string Name { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }

    }
    /// <summary>
    /// The list is static and shared by every caller. It is only ever appended to, and nothing here
    /// clears it.
    /// </summary>
    public class TradeKeyValues
    {
        //主界面值
        private static List<TradeKeyValueModel> listTradeKeyValues = new List<TradeKeyValueModel>();

        /// <summary>
        /// Appends with no duplicate check. Because GetDictionValue returns the first match, an
        /// entry added here is only returned if no earlier entry has the same Name and Key.
        /// </summary>
        public static void Add2Ex(TradeKeyValueModel model)
        {
            listTradeKeyValues.Add(model);
        }
        
        //加载数值
        public static void LoadTradeKeyValuesFromXml(string xmlPath)
        {
            // If no document comes back, the call adds nothing and leaves existing entries as they
            // are.
            HSXmlReader reader = new HSXmlReader();
            // Unlike T2FuncPara.ReadT2Para, the path is passed on as given, with no
            // current-directory prefix.
            var xdoc = DESCryptoService.GetDocument(xmlPath);
            if (xdoc == null)
            {
                return;
            }
            reader.Document = xdoc;
            var nodeList = reader.GetXmlNodeList("trade/KeyValues");
            foreach (XmlNode item in nodeList)
            {
                string name = item.Attributes["Name"].Value;
                // Every child node is treated as an entry, so each child must carry Key and Value
                // attributes. A node without them makes the attribute lookup throw partway
                // through, and the entries already added stay in the list.
                foreach (XmlNode node in item.ChildNodes)
                {
                    TradeKeyValueModel model = new TradeKeyValueModel();
                    model.Name = name;
                    model.Key = node.Attributes["Key"].Value;
                    model.Value = node.Attributes["Value"].Value;
                    // Calling the loader twice appends the same entries again. Lookups still
                    // return the first copy.
                    listTradeKeyValues.Add(model);
                }
            }
        }
        
        //获取术语字典
        public static string GetDictionValue(String name, string  key)
        {
            // Both comparisons are exact, case-sensitive string equality. With entries (A,1,"x")
            // and then (A,1,"y"), the lookup for ("A","1") returns "x".
            TradeKeyValueModel model = listTradeKeyValues.FirstOrDefault(t => t.Name == name &&  t.Key == key);
            // A missing name/key pair gives an empty string, not null, so callers can't tell a
            // missing term from one whose value is empty.
            String result = string.Empty;
            if (model != null)
            {
                result = model.Value;
            }
            return result;
        }
    }
    public static class TradeSettings
    {
        /// <summary>
        /// Second-level keys into XmlGrobal.TradeKey under tradeSpotSale. The shortcut properties
        /// below use them to fetch a Key.
        /// </summary>
        public const string ShutBuy = "buy";
        public const string ShutSell = "sell";
        public const string ShutPickBuy = "pickBuy";
        public const string ShutPickSell = "pickSell";
        public const string ShutCancel = "cancel";
        public const string ShutHold = "hold";
        public const string ShutOrder = "order";
        public const string ShutDeal = "deal";
        /// <summary>
        /// Second-level keys into XmlGrobal.OrdRansact under tradeSpotSale. Each plain flag
        /// property reads one of them directly, with no presence check.
        /// </summary>
        public const string KeyIsShowFivePostion = "IsShowFivePostion";
        public const string KeyIsShowTimePostion = "IsShowTimePostion";
        public const string KeySumbitEntrustInfo = "IsSumbitEntrustInfo";
        public const string KeyDisplayResult = "IsDisplayResult";
        public const string KeyIsRefresh = "IsRefresh";
        public const string KeyIsCheckMaxAmount = "IsCheckMaxAmount";
        public const string KeyIsClear = "IsClear";
        public const string KeyIsUseKeyboard = "IsUseKeyboard";
        public const string KeyIsCheckPrice = "IsCheckPrice";
        public const string KeyIsAdd2Hq = "IsAdd2Hq";
        public const string KeyIsPriceLinkage = "IsPriceLinkage";
        public const string KeyIsLinkHq = "IsLinkHq";
        public const string KeyIsClearAmount = "IsClearAmount";
        public const string KeyTradeLockTime = "TradeLockTime";
        /// <summary>
        /// Keys for the continuous-order flags. They must match the stored keys character for
        /// character, including the "Contnuous_" prefix spelling; a mismatch is treated as an
        /// absent key and yields that property's default.
        /// </summary>
        public const string ContinuousKey_IsRefreshEntrustInfo = "IsRefreshEntrustInfo";
        public const string ContinuousKey_IsShowEntrustConfirmInfo = "Contnuous_IsShowEntrustConfirmInfo";
        public const string ContinuousKey_IsRefreshEnableInfo = "Contnuous_IsRefreshEnableInfo";
        public const string ContinuousKey_IsResetInputAfterEntrustOk = "Contnuous_IsResetInputAfterEntrustOk";
        public const string ContinuousKey_IsUseKeyboard = "Contnuous_IsUseKeyboard";
        public const string ContinuousKey_IsCheckUpDownPrice = "Contnuous_IsCheckUpDownPrice";
        public const string ContinuousKey_IsAdd2HqAfterEntrustOk = "Contnuous_IsAdd2HqAfterEntrustOk";
        public const string ContinuousKey_IsResetPrice = "Contnuous_IsResetPrice";
        public const string ContinuousKey_IsResetAmont = "Contnuous_IsResetAmount";
        public const string ContinuousKey_IsShowFiveQuoterPanel = "Contnuous_IsShowFiveQuoterPanel";
        public const string ContinuousKey_IsShowDealDetailPanel = "Contnuous_IsShowDealDetailPanel";

        /// <summary>
        /// First-level key for every lookup in this class. Both XmlGrobal dictionaries must contain
        /// a "SpotSale" entry before any property is read.
        /// </summary>
        public const string tradeSpotSale = "SpotSale";

        #region 属性

        /// <summary>
        /// The shortcut properties index TradeKey[tradeSpotSale] directly, so the Shut key must
        /// already be present there when the getter runs.
        /// </summary>
        public static Key ShortCutBuy
        {
            get { return XmlGrobal.TradeKey[tradeSpotSale][ShutBuy]; }
        }
        public static Key ShortCutSell
        {
            get { return XmlGrobal.TradeKey[tradeSpotSale][ShutSell]; }
        }
        public static Key ShortCutCancel
        {
            get { return XmlGrobal.TradeKey[tradeSpotSale][ShutCancel]; }
        }
        public static Key ShortCutHold
        {
            get { return XmlGrobal.TradeKey[tradeSpotSale][ShutHold]; }
        }
        public static Key ShortCutOrder
        {
            get { return XmlGrobal.TradeKey[tradeSpotSale][ShutOrder]; }
        }
        public static Key ShortCutDeal
        {
            get { return XmlGrobal.TradeKey[tradeSpotSale][ShutDeal]; }
        }
        /// <summary>
        /// 是否显示买一买五
        /// </summary>
        public static bool IsShowFivePostion
        {
            // Read fresh on each get, so a change to XmlGrobal.OrdRansact shows up at once. Unlike
            // the continuous flags, this lookup has no ContainsKey fallback.
            get { return XmlGrobal.OrdRansact[tradeSpotSale][KeyIsShowFivePostion]; }
        }
        /// <summary>
        /// 是否显示刷新时间
        /// </summary>
        public static bool IsShowTimePostion
        {
            get { return XmlGrobal.OrdRansact[tradeSpotSale][KeyIsShowTimePostion]; }
        }
        /// <summary>
        /// 是否清空
        /// </summary>
        public static bool IsClearAmount
        {
            get { return XmlGrobal.OrdRansact[tradeSpotSale][KeyIsClearAmount]; }
        }
        /// <summary>
        /// 是否进行刷新
        /// </summary>
        public static bool IsRefresh
        {
            get { return XmlGrobal.OrdRansact[tradeSpotSale][KeyIsRefresh]; }
        }
        /// <summary>
        /// 是否判断最大委托数
        /// </summary>
        public static bool IsCheckMaxAmount
        {
            get { return XmlGrobal.OrdRansact[tradeSpotSale][KeyIsCheckMaxAmount]; }
        }
        /// <summary>
        /// 是否清空
        /// </summary>
        public static bool IsClear
        {
            get { return XmlGrobal.OrdRansact[tradeSpotSale][KeyIsClear]; }
        }
        /// <summary>
        /// 是否启用数字键盘
        /// </summary>
        public static bool IsUseKeyboard
        {
            get { return XmlGrobal.OrdRansact[tradeSpotSale][KeyIsUseKeyboard]; }
        }
        /// <summary>
        /// 是否判断涨跌停
        /// </summary>
        public static bool IsCheckPrice
        {
            get { return XmlGrobal.OrdRansact[tradeSpotSale][KeyIsCheckPrice]; }
        }
        /// <summary>
        /// 是否弹出委托确认页面
        /// </summary>
        public static bool SumbitEntrustInfo
        {
            get { return XmlGrobal.OrdRansact[tradeSpotSale][KeySumbitEntrustInfo]; }
        }
        /// <summary>
        /// 是否弹出委托结果提示页面
        /// </summary>
        public static bool DisplayResult
        {
            get { return XmlGrobal.OrdRansact[tradeSpotSale][KeyDisplayResult]; }
        }
        /// <summary>
        /// 是否使用自选方案
        /// </summary>
        public static bool IsAdd2Hq
        {
            get { return XmlGrobal.OrdRansact[tradeSpotSale][KeyIsAdd2Hq]; }
        }
        /// <summary>
        /// 是否关联行情合约
        /// </summary>
        public static bool IsPriceLinkage
        {
            get { return XmlGrobal.OrdRansact[tradeSpotSale][KeyIsPriceLinkage]; }
        }
        /// <summary>
        /// 是否关联行情
        /// </summary>
        public static bool IsLinkHq
        {
            get { return XmlGrobal.OrdRansact[tradeSpotSale][KeyIsLinkHq]; }
        }
        
        #endregion

        #region 连续委托(仅适用主站)
        /// <summary>
        /// 是否刷新委托信息
        /// </summary>
        public static bool IsRefreshEntrustInfoOfContinuous
        {
            // Defaults to true: when the key is absent, the left operand is true and the stored
            // value is never read. When it is present, the stored bool is returned as is.
            get { return !XmlGrobal.OrdRansact[tradeSpotSale].ContainsKey(ContinuousKey_IsRefreshEntrustInfo) || (XmlGrobal.OrdRansact[tradeSpotSale][ContinuousKey_IsRefreshEntrustInfo]); }
        }
        /// <summary>
        /// 是否弹出委托确认页面(可换)
        /// </summary>
        public static bool IsShowEntrustConfirmInfoOfContinuous
        {
            get { return !XmlGrobal.OrdRansact[tradeSpotSale].ContainsKey(ContinuousKey_IsShowEntrustConfirmInfo) || (XmlGrobal.OrdRansact[tradeSpotSale][ContinuousKey_IsShowEntrustConfirmInfo]); }
        }
        /// <summary>
        /// 是否刷新可用信息
        /// </summary>
        public static bool IsRefreshEnableInfoOfContinuous
        {
            get { return !XmlGrobal.OrdRansact[tradeSpotSale].ContainsKey(ContinuousKey_IsRefreshEnableInfo) || (XmlGrobal.OrdRansact[tradeSpotSale][ContinuousKey_IsRefreshEnableInfo]); }
        }
        /// <summary>
        /// 是否委托成功后重置录入框
        /// </summary>
        public static bool IsResetInputAfterEntrustOkOfContinuous
        {
            get { return !XmlGrobal.OrdRansact[tradeSpotSale].ContainsKey(ContinuousKey_IsResetInputAfterEntrustOk) || (XmlGrobal.OrdRansact[tradeSpotSale][ContinuousKey_IsResetInputAfterEntrustOk]); }
        }
        /// <summary>
        /// 是否使用数字键盘(连续委托)
        /// </summary>
        public static bool IsUseKeyboardOfContinuous
        {
            get { return !XmlGrobal.OrdRansact[tradeSpotSale].ContainsKey(ContinuousKey_IsUseKeyboard) || (XmlGrobal.OrdRansact[tradeSpotSale][ContinuousKey_IsUseKeyboard]); }
        }
        /// <summary>
        /// 是否判断涨跌停(连续委托)
        /// </summary>
        public static bool IsCheckUpDownPriceOfContinuous
        {
            get { return !XmlGrobal.OrdRansact[tradeSpotSale].ContainsKey(ContinuousKey_IsCheckUpDownPrice) || (XmlGrobal.OrdRansact[tradeSpotSale][ContinuousKey_IsCheckUpDownPrice]); }
        }
        /// <summary>
        /// 是否加自选(连续委托)
        /// </summary>
        public static bool IsAdd2HqAfterEntrustOkOfContinuous
        {
            // The one continuous flag that defaults to false: && stops on a missing key, so the
            // stored value counts only when present. For example, no key gives false, and a stored
            // true gives true.
            get { return XmlGrobal.OrdRansact[tradeSpotSale].ContainsKey(ContinuousKey_IsAdd2HqAfterEntrustOk) && (XmlGrobal.OrdRansact[tradeSpotSale][ContinuousKey_IsAdd2HqAfterEntrustOk]); }
        }
        /// <summary>
        /// 委托后是否重置价格
        /// </summary>
        public static bool IsResetPriceAfterEntrustOkOfContinuous
        {
            get { return !XmlGrobal.OrdRansact[tradeSpotSale].ContainsKey(ContinuousKey_IsResetPrice) || (XmlGrobal.OrdRansact[tradeSpotSale][ContinuousKey_IsResetPrice]); }
        }
        /// <summary>
        /// 委托后是否重置数量
        /// </summary>
        public static bool IsResetAmountAfterEntrustOkOfContinuous
        {
            get { return !XmlGrobal.OrdRansact[tradeSpotSale].ContainsKey(ContinuousKey_IsResetAmont) || (XmlGrobal.OrdRansact[tradeSpotSale][ContinuousKey_IsResetAmont]); }
        }
        /// <summary>
        /// 是否显示五档行情框
        /// </summary>
        public static bool IsShowFiveQuoterPanelOfContinuous
        {
            get { return !XmlGrobal.OrdRansact[tradeSpotSale].ContainsKey(ContinuousKey_IsShowFiveQuoterPanel) || (XmlGrobal.OrdRansact[tradeSpotSale][ContinuousKey_IsShowFiveQuoterPanel]); }
        }

        /// <summary>
        /// 是否显示成交明细框
        /// </summary>
        public static bool IsShowDealDetailPanelOfContinuous
        {
            // Same pattern as the other true-defaulting flags: the panel counts as shown unless
            // the key exists and holds false.
            get { return !XmlGrobal.OrdRansact[tradeSpotSale].ContainsKey(ContinuousKey_IsShowDealDetailPanel) || (XmlGrobal.OrdRansact[tradeSpotSale][ContinuousKey_IsShowDealDetailPanel]); }
        }
        
        #endregion
    }
}
