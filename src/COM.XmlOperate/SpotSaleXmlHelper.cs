/*
 * Loads the main and hang menu trees from encrypted XML config files and caches each list after
 * its first read. GetMenus also clears GlobalData.HasFinance when the menu entry with ID 18 is
 * missing or collapsed. The second half keeps the current user's pending pre-orders in a static
 * dictionary keyed by usage. LoadPreXml fills that dictionary from the user account file,
 * GetPreLst hands out or creates its collections, and SavePreXml writes the whole dictionary back
 * under the user's PreOrder node. A failed load sets preLoadFailed, which stops SavePreXml from
 * writing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Xml;
using COM.Model;
using HSUCF.Tools;
using COM.Model.TradeModel;
using HSUCF.WPF.Core;

namespace COM.XmlOperate
{

    /// <summary>
    /// 获取菜单和解析XML文件
    /// </summary>
    public class SpotSaleXmlHelper
    {
        private const string xmlPath = "Config/sys/SystemFuncAll/SpotSaleMenus.xml";
        private const string mentXPath = "SpotSaleMenus/Func";

        private const string xmlHangPath = "Config/sys/SystemFuncAll/HangMenu.xml";
        private const string mentHangXPath = "HangMenu/Func";

        /// <summary>
        /// Both menu caches stay null until their first Get call and are never reloaded after that.
        /// </summary>
        private static List<MenuInfo> menus = null;

        private static List<MenuInfo> menusHang = null;

        #region 菜单栏解析

        /// <summary>
        /// 获取父节点的位置以及mi
        /// </summary>
        /// <param name="dic"></param>
        /// <param name="id"></param>
        /// <param name="mi"></param>
        /// <returns></returns>
        public static int IndexOfParent(List<MenuInfo> dic, int id, out MenuInfo mi)
        {
            // Returns the index of the top-level item that either is the entry with this id or
            // contains it among its descendants; mi receives the matching entry itself. Gives -1
            // and a null mi when there is no match. Each top-level item's Children list must be
            // non-null.
            int i = 0;
            foreach (var item in dic)
            {
                if (item.ID == id)
                {
                    mi = item;
                    return i;
                }
                if (IsInChild(item.Children, id, out mi))
                {
                    return i;
                }
                i++;
            }
            mi = null;
            return -1;
        }

        private static bool IsInChild(List<MenuInfo> dic, int id, out MenuInfo mi)
        {
            // Depth-first search. A child with null Children is not searched deeper.
            foreach (var item in dic)
            {
                if (item.ID == id)
                {
                    mi = item;
                    return true;
                }
                if (item.Children != null && IsInChild(item.Children, id, out mi))
                {
                    return true;
                }
            }
            mi = null;
            return false;
        }


        /// <summary>
        /// 使用上下文获得文件菜单栏的列表
        /// </summary>
        /// <returns></returns>
        public static List<MenuInfo> GetMenus()
        {
            if (menus == null)
            {
                // The HasFinance check runs only on the first load. It can only set the flag to
                // false and never sets it to true.
                menus = ReadXml(xmlPath, mentXPath);

                MenuInfo mi;
                if (IndexOfParent(menus, 18, out mi) >= 0 && mi != null)
                {
                    if (mi.IsVisible == Visibility.Collapsed)
                    {
                        GlobalData.HasFinance = false;
                    }
                }
                else
                {
                    GlobalData.HasFinance = false;
                }
            }
            return menus;
        }
        /// <summary>
        /// 读取sys目录的菜单xml文件，两个文件，一个静态文件，一个用户自定义文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private static List<MenuInfo> ReadXml(string path, string xpath)
        {
            List<MenuInfo> result = new List<MenuInfo> { };

            // GetDocument returns null when the file cannot be loaded, and the result is then an
            // empty list. Each node matched by xpath becomes one top-level MenuInfo with no parent
            // node.
            HSXmlReader reader = new HSXmlReader();
            XmlNode parentNode = null;
            var doc = DESCryptoService.GetDocument(path);
            if (doc != null)
            {
                reader.Document = doc;
                foreach (XmlNode node in reader.GetXmlNodeList(xpath))
                {
                    var mi = XMLOperate.Instance.GetMenuFromXmlNode(node,parentNode);
                    result.Add(mi);
                }
            }
            return result;
        }

        public static List<MenuInfo> GetHangMenus()
        {
            if (menusHang == null)
            {
                menusHang = ReadXml(xmlHangPath,mentHangXPath);
            }
            return menusHang;
        }

        #endregion

        #region 预埋
        /// <summary>
        /// Pre-orders for the logged-in user, keyed by the Apply attribute value. The collections
        /// handed out are the same ones SavePreXml serialises, so changes made by callers are
        /// saved.
        /// </summary>
        private static Dictionary<string, ObservableCollection<HangPreBuyModel>> lstPreEntrust = new Dictionary<string, ObservableCollection<HangPreBuyModel>>();

        public static ObservableCollection<HangPreBuyModel> GetPreLst(string usage)
        {
            // An unknown usage gets a new empty collection registered under it, so later calls and
            // saves see the same instance. After LoadPreXml clears the dictionary, collections
            // handed out earlier are no longer tracked.
            foreach (KeyValuePair<string, ObservableCollection<HangPreBuyModel>> item in lstPreEntrust)
            {
                if (item.Key == usage)
                {
                    return item.Value;
                }
            }
            var pre = new ObservableCollection<HangPreBuyModel>();
            lstPreEntrust.Add(usage, pre);
            return pre;
        }


        private const string pathLoad = @"Config\user\UserAccount.xml";
        private const string xpathLoad = "OperatorList/PreOrders/PreOrder";
        private const string xpathSave = "OperatorList/PreOrders";
        private const string strAccount = "Account";
        private const string strApply = "Apply";
        private const string strIsNoName = "IsNoName";
        private const string strStockName = "StockName";
        private const string strTradeAccount = "TradeAccount";
        private const string strStockCode = "StockCode";
        private const string strPrice = "Price";
        private const string strAmount = "Amount";

        private const string strjqNo = "JQNo";
        private const string strjqNum = "JQNum"; 

        private const string strMarkOrTransfer = "MarkOrTransfer";
        /// <summary> 预埋单未能完整读取时为true，此时不回写文件，以免覆盖未读入的预埋单 </summary>
        private static bool preLoadFailed = false;
        public static void LoadPreXml()
        {
            // The load starts fresh on every call. A missing or unreadable file leaves the
            // dictionary empty with preLoadFailed false, so a later save may still write.
            lstPreEntrust.Clear();
            preLoadFailed = false;
            HSXmlReader reader = new HSXmlReader();
            try
            {
                var xml = DESCryptoService.GetDocument(pathLoad);
                if (xml == null)
                {
                    return;
                }
                reader.Document = xml;
                var xns = reader.GetXmlNodeList(xpathLoad);
                foreach (XmlNode item in xns)
                {
                    // Only the first PreOrder whose Account equals the current user is read, and
                    // the method returns after it.
                    if (item.Attributes[strAccount].Value == GlobalData.UserId)
                    {
                        foreach (XmlNode xc in item.ChildNodes)
                        {
                            // Each child node is one usage group, keyed by Apply. A repeated Apply
                            // value makes Dictionary.Add throw, which counts as a failed load.
                            var key = xc.Attributes[strApply].Value;
                            ObservableCollection<HangPreBuyModel> lst = new ObservableCollection<HangPreBuyModel>();
                            foreach (XmlNode xor in xc.ChildNodes)
                            {
                                HangPreBuyModel pre = new HangPreBuyModel();
                                // IsNoName, StockCode, StockName, TradeAccount, Amount and Price
                                // must be present. A missing one throws on .Value and marks the
                                // load as failed, and groups added before the failure stay in the
                                // dictionary.
                                pre.IsNoName = Convert.ToBoolean(xor.Attributes[strIsNoName].Value);
                                pre.StockCode = xor.Attributes[strStockCode].Value;
                                pre.StockName = xor.Attributes[strStockName].Value;
                                pre.TradeAccount = xor.Attributes[strTradeAccount].Value;
                                pre.OrderAmount = Convert.ToInt32(xor.Attributes[strAmount].Value);
                                pre.OrderPrice = Convert.ToDecimal(xor.Attributes[strPrice].Value);
                                // JQNo, JQNum and MarkOrTransfer are optional, so a missing one
                                // gives null through the ?. operator.
                                pre.JqNoInfo = Convert.ToString(xor.Attributes[strjqNo]?.Value);
                                pre.JqNumInfo = Convert.ToString(xor.Attributes[strjqNum]?.Value);
                                pre.MarkOrTransfer = (xor.Attributes[strMarkOrTransfer]?.Value);
                                lst.Add(pre);
                            }
                            lstPreEntrust.Add(key, lst);
                        }
                        return;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Once set, the flag blocks saving until a later LoadPreXml succeeds.
                preLoadFailed = true;
                HSUCF.WPF.Core.UcfContext.LogError(ex.ToString());
            }
        }

        public static void SavePreXml()
        {
            // Does nothing without a logged-in user, or after a failed load, so pre-orders that
            // were not read in are not overwritten.
            if (string.IsNullOrEmpty(GlobalData.UserId) || preLoadFailed)
            {
                return;
            }
            // The file is read again so that other users' PreOrder nodes and other content are
            // kept; only this user's node is rebuilt.
            var xml = DESCryptoService.GetDocument(pathLoad);
            if (xml == null)
            {
                return;
            }

            try
            {
                // Three cases follow: PreOrders exists and has this user's node, PreOrders exists
                // without it, or PreOrders is missing and is created under OperatorList.
                var nodes = xml.SelectSingleNode(xpathSave);
                if (nodes != null)
                {
                    //既有xml中可能已经存在对应用户名的节点
                    foreach (XmlNode item in nodes.ChildNodes)
                    {
                        if (item.Attributes[strAccount].Value == GlobalData.UserId)
                        {
                            //--清空节点下内容
                            for (int i = 0; i < item.ChildNodes.Count; i--, i++)
                            {
                                item.ChildNodes[i].ParentNode.RemoveChild(item.ChildNodes[i]);
                            }

                            while (item.ChildNodes.Count > 0)
                                item.ParentNode.RemoveChild(item.ChildNodes[0]);

                            foreach (KeyValuePair<string, ObservableCollection<HangPreBuyModel>> keyPair in lstPreEntrust)
                            {
                                // The names written here (Orders, Order and the attribute
                                // constants) are the ones LoadPreXml reads back. Price and Amount
                                // use the current culture's ToString, matching the Convert calls
                                // used on load.
                                XmlElement xe = xml.CreateElement("Orders");
                                xe.SetAttribute(strApply, keyPair.Key);
                                foreach (var order in keyPair.Value)
                                {
                                    XmlElement oder = xml.CreateElement("Order");
                                    oder.SetAttribute(strStockCode, order.StockCode);
                                    oder.SetAttribute(strStockName, order.StockName);
                                    oder.SetAttribute(strIsNoName, order.IsNoName.ToString());
                                    oder.SetAttribute(strTradeAccount, order.TradeAccount);
                                    oder.SetAttribute(strPrice, order.OrderPrice.ToString());
                                    oder.SetAttribute(strAmount, order.OrderAmount.ToString()); 
                                    oder.SetAttribute(strjqNo, (order.JqNoInfo == null ? string.Empty : order.JqNoInfo.ToString()));
                                    oder.SetAttribute(strjqNum, (order.JqNumInfo == null ? string.Empty : order.JqNumInfo.ToString()));
                                    oder.SetAttribute(strMarkOrTransfer, (order.MarkOrTransfer));
                                    xe.AppendChild(oder);
                                }
                                item.AppendChild(xe);
                            }
                            // The whole document is encoded before writing, then written as UTF-8
                            // to the path relative to the application base directory.
                            var str = DESCryptoService.Encode(xml.InnerXml);
                            File.WriteAllText(System.AppDomain.CurrentDomain.BaseDirectory + pathLoad, str, Encoding.UTF8);
                            return;
                        }
                    }
                    //不存在时创建新的节点
                    XmlElement xforder = xml.CreateElement("PreOrder");
                    xforder.SetAttribute(strAccount, GlobalData.UserId);
                    foreach (KeyValuePair<string, ObservableCollection<HangPreBuyModel>> keyPair in lstPreEntrust)
                    {
                        XmlElement xe = xml.CreateElement("Orders");
                        xe.SetAttribute(strApply, keyPair.Key);
                        foreach (var order in keyPair.Value)
                        {
                            XmlElement oder = xml.CreateElement("Order");
                            oder.SetAttribute(strStockCode, order.StockCode);
                            oder.SetAttribute(strStockName, order.StockName);
                            oder.SetAttribute(strIsNoName, order.IsNoName.ToString());
                            oder.SetAttribute(strTradeAccount, order.TradeAccount);
                            oder.SetAttribute(strPrice, order.OrderPrice.ToString());
                            oder.SetAttribute(strAmount, order.OrderAmount.ToString());
                            oder.SetAttribute(strjqNo, (order.JqNoInfo == null ? string.Empty : order.JqNoInfo.ToString()));
                            oder.SetAttribute(strjqNum, (order.JqNumInfo == null ? string.Empty : order.JqNumInfo.ToString()));
                            oder.SetAttribute(strMarkOrTransfer, (order.MarkOrTransfer));
                            xe.AppendChild(oder);
                        }
                        xforder.AppendChild(xe);
                    }
                    nodes.AppendChild(xforder);
                    var str2 = DESCryptoService.Encode(xml.InnerXml);
                    File.WriteAllText(System.AppDomain.CurrentDomain.BaseDirectory + pathLoad, str2, Encoding.UTF8);
                }
                else
                {
                    //整个xml中不存在a节点会有添加一个a节点
                    var noden = xml.SelectSingleNode("OperatorList");
                    XmlElement parentPath = xml.CreateElement("PreOrders");
                    XmlElement xforder = xml.CreateElement("PreOrder");
                    xforder.SetAttribute(strAccount, GlobalData.UserId);
                    foreach (KeyValuePair<string, ObservableCollection<HangPreBuyModel>> keyPair in lstPreEntrust)
                    {
                        XmlElement xe = xml.CreateElement("Orders");
                        xe.SetAttribute(strApply, keyPair.Key);
                        foreach (var order in keyPair.Value)
                        {
                            XmlElement oder = xml.CreateElement("Order");
                            oder.SetAttribute(strStockCode, order.StockCode);
                            oder.SetAttribute(strStockName, order.StockName);
                            oder.SetAttribute(strIsNoName, order.IsNoName.ToString());
                            oder.SetAttribute(strTradeAccount, order.TradeAccount);
                            oder.SetAttribute(strPrice, order.OrderPrice.ToString());
                            oder.SetAttribute(strAmount, order.OrderAmount.ToString());
                            oder.SetAttribute(strjqNo, (order.JqNoInfo == null ? string.Empty : order.JqNoInfo.ToString()));
                            oder.SetAttribute(strjqNum, (order.JqNumInfo == null ? string.Empty : order.JqNumInfo.ToString()));
                            oder.SetAttribute(strMarkOrTransfer, (order.MarkOrTransfer));
                                xe.AppendChild(oder);
                        }
                        xforder.AppendChild(xe);
                    }
                    parentPath.AppendChild(xforder);
                    noden.AppendChild(parentPath);
                    {
                        var str3 = DESCryptoService.Encode(xml.InnerXml);
                        File.WriteAllText(System.AppDomain.CurrentDomain.BaseDirectory + pathLoad, str3, Encoding.UTF8);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A write or XML failure is only logged. The caller is not told, and the in-memory
                // pre-orders stay as they were.
                HSUCF.WPF.Core.UcfContext.LogError(ex.ToString());
            }
        }
        #endregion

    }
}
