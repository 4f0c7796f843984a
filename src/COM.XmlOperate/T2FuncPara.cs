/*
 * Loads a table of numbered trade functions and their ordered parameter names from an XML
 * document, then answers lookups against it. ReadT2Para reads every FunctionID element into a
 * private tree keyed by its integer Value. It also copies that id into the matching public static
 * field, so callers can refer to a function by field instead of by number. GetT2Para later returns
 * the parameter values stored for an id, and GetT2FunctionID reduces large ids to their last six
 * digits. ReadT2Para must run before the fields or GetT2Para give anything useful.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using HSUCF.Tools;

namespace COM.XmlOperate
{
    public class T2FuncPara
    {
        // 功能ID集合
        #region 功能ID

        private static LeftLeaningRedBlackTree<int, List<T2ParaModel>> t2paraTree;

        /// <summary>
        /// Each public int in this region starts at 0 and is set only by ReadT2Para, when a
        /// FunctionID element has the matching Name. If the XML has no such element, the field
        /// stays 0.
        /// </summary>
        public static int QueryHangList;

        public static int HangTrade;

        public static int SubmitDelivery;

        public static int QueryWhreceiptToStockAmount;

        public static int QueryInfo;

        public static int FinanceMatchCancel;

        public static int QueryFinance;

        public static int SaveFinanceOrder;

        public static int FinanceMatch;

        public static int FinanceEvaluate;

        public static int SubmitApply;

        public static int QueryCanApply;

        public static int QueryGoodInfo;

        public static int GetMaxEntrust;

        public static int SubmitApplyCancel;

        public static int SubmitCancel;

        public static int SubmitIntime;

        public static int SubmitEntrustFs;

        public static int SubmitEntrust;

        public static int SubmitDeliver;

        public static int QueryLuck;

        public static int QueryMatch;

        public static int SubmitRation;

        public static int QueryHistoryDeal;

        public static int HangQueryTodayDeal;

        public static int HangQueryDeliveryRecord;

        public static int HangQueryReplacementRecord;

        public static int HangQueryReplacementCode;

        public static int HangQueryReplacemenAmount;

        public static int ReplacementApply;

        public static int HangQueryMarketingData;

        public static int QueryHoldType;

        public static int HangQueryDeliveryFee;

        public static int HangQueryAllIntegral;

        public static int HangQueryListCode;

        public static int HangQueryIntegralRecord;

        public static int HangQueryIntegralCode;

        public static int QueryTodayDeal;

        public static int QueryTodayOrder;

        public static int QueryConfirmAddition;

        public static int QueryDelivery;

        public static int QueryCancelApply;

        public static int QueryCancelOrder;

        public static int QueryAsset;

        public static int QueryHold;

        public static int QueryReceipt;

        public static int GetBizRole;

        public static int GetNotice;

        public static int GetMarketInfo;

        public static int GetNoticeInfoByCode;

        public static int GetNoticeInfoList;

        public static int QueryOperatorList;

        public static int Login;

        public static int Exit;

        public static int HeartBeat;

        /// <summary>
        /// Set from the element whose Name is "SumbitTransferMall", not one named after this field.
        /// </summary>
        public static int SubmitTransfer;

        public static int QueryTransfer;

        #endregion

        /// <summary>
        /// Leaves ids up to 999999 unchanged (negative ones too) and keeps only the last six digits
        /// of larger ones. For example, 12345678 becomes 345678, and 1000000 becomes 0.
        /// </summary>
        public static int GetT2FunctionID(int id)
        {
            int t2FunctionID = id;
            if(id > 999999)
            {
                t2FunctionID = id % 1000000;
            }
            return t2FunctionID;
        }

        /// <summary>
        /// 返回当前id对应委托参数顺序
        /// </summary>
        /// <param name="id">功能Id</param>
        /// <returns>功能Id对应的参数顺序列表</returns>
        public static List<string> GetT2Para(int id)
        {
            // A new list is built on every call, so callers may change it without touching the
            // stored table.
            List<string> liststr = new List<string>();
            // Before ReadT2Para has published the tree, every id yields an empty list instead of
            // an error.
            if (t2paraTree == null)
            {
                return liststr;
            }
            try
            {
                // The id is used as given, with no GetT2FunctionID reduction, and the Value
                // strings come back in the order the Parameter elements appeared in the XML.
                foreach (T2ParaModel t in t2paraTree.GetValueForKey(id))
                {
                    liststr.Add(t.Value);
                }
            }
            catch { }
            return liststr;
        }

        /// <summary>
        /// 从XML文件中读取交易报文头部分
        /// </summary>
        /// <param name="xmlPath"></param>
        public static void ReadT2Para(string xmlPath)
        {
            // Loading happens once. After the tree is published, later calls return at once, even
            // with a different xmlPath.
            if (t2paraTree != null)
            {
                return;
            }
            // Entries collect in a local tree that is only assigned to the shared field at the
            // end. Until then, GetT2Para keeps seeing "not loaded" rather than a half-filled
            // table.
            var tree = new LeftLeaningRedBlackTree<int, List<T2ParaModel>>((a, b) => a.CompareTo(b));
            // The path is relative to the process's current working directory, joined with a
            // backslash, so it depends on the directory the program was started from.
            XmlDocument document = DESCryptoService.GetDocument(Directory.GetCurrentDirectory() + "\\" + xmlPath);
            // When no document comes back, nothing is published, so a later call will try to load
            // again.
            if (document == null)
            {
                return;
            }
            
            // Every FunctionID element anywhere under the root is read, in document order. Each
            // one needs Name and Value attributes; if either is missing, the attribute lookup
            // throws and loading stops, leaving the tree unpublished.
            foreach (XmlNode xNode in document.DocumentElement.GetElementsByTagName("FunctionID"))
            {
                string name = xNode.Attributes["Name"].Value;
                // Value must be a decimal integer string. Otherwise Convert.ToInt32 throws and
                // loading stops.
                int id = Convert.ToInt32(xNode.Attributes["Value"].Value);

                List<T2ParaModel> paralist = new List<T2ParaModel>();
                // This collects all Parameter elements beneath this FunctionID, at any depth and
                // in document order. The resulting list fixes the argument order that GetT2Para
                // reports.
                XmlNodeList paralis = ((XmlElement)xNode).GetElementsByTagName("Parameter");
                foreach (XmlNode pNode in paralis )
                {
                    T2ParaModel model = new T2ParaModel();
                    model.Name = pNode.Attributes["Name"].Value;
                    model.Value = pNode.Attributes["Value"].Value;
                    paralist.Add(model);
                }
                // The parameter list is stored whether or not the Name matches a case below. Ids
                // for names without a case can still be looked up by number.
                tree.Add(id, paralist);
                
                // If several elements share a Name, the field keeps the id from the last one read.
                switch (name)
                {
                    case "Login":
                        Login = id;
                        break;
                    case "Exit":
                        Exit = id;
                        break;
                    case "HeartBeat":
                        HeartBeat = id;
                        break;
                    case "QueryOperatorList":
                        QueryOperatorList = id;
                        break;
                    case "GetNoticeInfoList":
                        GetNoticeInfoList = id;
                        break;
                    case "GetNoticeInfoByCode":
                        GetNoticeInfoByCode = id;
                        break;
                    case "GetMarketInfo":
                        GetMarketInfo = id;
                        break;
                    case "GetNotice":
                        GetNotice = id;
                        break;
                    case "GetBizRole":
                        GetBizRole = id;
                        break;
                    case "QueryReceipt":
                        QueryReceipt = id;
                        break;
                    case "QueryHold":
                        QueryHold = id;
                        break;
                    case "QueryAsset":
                        QueryAsset = id;
                        break;
                    case "QueryCancelOrder":
                        QueryCancelOrder = id;
                        break;
                    case "QueryCancelApply":
                        QueryCancelApply = id;
                        break;
                    case "QueryDelivery":
                        QueryDelivery = id;
                        break;
                    case "QueryConfirmAddition":
                        QueryConfirmAddition = id;
                        break;
                    case "QueryTodayOrder":
                        QueryTodayOrder = id;
                        break;
                    case "QueryTodayDeal":
                        QueryTodayDeal = id;
                        break;
                    case "HangQueryTodayDeal":
                        HangQueryTodayDeal = id;
                        break;
                    case "HangQueryDeliveryRecord":
                        HangQueryDeliveryRecord = id;
                        break;
                    case "HangQueryReplacementRecord":
                        HangQueryReplacementRecord = id;
                        break;
                    case "HangQueryReplacementCode":
                        HangQueryReplacementCode = id;
                        break;
                    case "HangQueryReplacemenAmount":
                        HangQueryReplacemenAmount = id;
                        break;
                    case "ReplacementApply":
                        ReplacementApply = id;
                        break;
                    case "HangQueryDeliveryFee":
                        HangQueryDeliveryFee = id;
                        break;
                    case "HangQueryAllIntegral":
                        HangQueryAllIntegral = id;
                        break;
                    case "HangQueryListCode":
                        HangQueryListCode = id;
                        break;
                    case "HangQueryIntegralRecord":
                        HangQueryIntegralRecord = id;
                        break;
                    case "HangQueryIntegralCode":
                        HangQueryIntegralCode = id;
                        break;
                    case "HangQueryMarketingData":
                        HangQueryMarketingData = id;
                        break;
                    case "QueryHoldType":
                        QueryHoldType = id;
                        break;
                    case "QueryHistoryDeal":
                        QueryHistoryDeal = id;
                        break;
                    case "SubmitRation":
                        SubmitRation = id;
                        break;
                    case "QueryMatch":
                        QueryMatch = id;
                        break;
                    case "QueryLuck":
                        QueryLuck = id;
                        break;
                    case "SubmitDeliver":
                        SubmitDeliver = id;
                        break;
                    case "SubmitEntrust":
                        SubmitEntrust = id;
                        break;
                    case "SubmitEntrustFs":
                        SubmitEntrustFs = id;
                        break;
                    case "SubmitIntime":
                        SubmitIntime = id;
                        break;
                    case "SubmitCancel":
                        SubmitCancel = id;
                        break;
                    case "SubmitApplyCancel":
                        SubmitApplyCancel = id;
                        break;
                    case "GetMaxEntrust":
                        GetMaxEntrust = id;
                        break;
                    case "QueryCanApply":
                        QueryCanApply = id;
                        break;
                    case "QueryGoodInfo":
                        QueryGoodInfo = id;
                        break;
                    case "SubmitApply":
                        SubmitApply = id;
                        break;
                    case "FinanceEvaluate":
                        FinanceEvaluate = id;
                        break;
                    case "FinanceMatch":
                        FinanceMatch = id;
                        break;
                    case "SaveFinanceOrder":
                        SaveFinanceOrder = id;
                        break;
                    case "QueryFinance":
                        QueryFinance = id;
                        break;
                    case "FinanceMatchCancel":
                        FinanceMatchCancel = id;
                        break;
                    case "QueryInfo":
                        QueryInfo = id;
                        break;
                    case "QueryWhreceiptToStockAmount":
                        QueryWhreceiptToStockAmount = id;
                        break;
                    case "HangTrade":
                        HangTrade = id;
                        break;
                    case "SubmitDelivery":
                        SubmitDelivery = id;
                        break;
                    case "QueryHangList":
                        QueryHangList = id;
                        break;
                    case "QueryTransfer":
                        QueryTransfer = id;
                        break;
                    // The XML name differs from the field it fills, so the configuration has to
                    // spell it exactly this way for SubmitTransfer to be set.
                    case "SumbitTransferMall":
                        SubmitTransfer = id;
                        break;
                }
            }
            // The table becomes visible only once every FunctionID has been read without an
            // exception.
            t2paraTree = tree;
        }

    }

    public class MyColumn
    {
        public string colName;
        public string colValue;
    }

    /// <summary>
    /// Holds one Parameter element's Name and Value attributes. GetT2Para returns only the Value.
    /// </summary>
    public class T2ParaModel
    {
        public string Name;
        public string Value;
    }

    public class StockColumns
    {
        public int PlugType { get; set; }
        public int FuncType { get; set; }
        public string XmlPath { get; set; }
        public string NodePath { get; set; }
        public Dictionary<string, string> GridHeader { get; set; }
    }
}
