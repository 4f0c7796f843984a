/*
 * Loads display text from two XML configuration files, each fetched as an XmlDocument by
 * DESCryptoService.GetDocument, and answers lookups from static caches. SaveMainTxt reads
 * DisplayMain.xml into an array with one slot per entry of lstXpath, and GetMainContent and
 * GetMainDictionary find a slot by matching the caller's XPath against that table.
 * ReadTradeContent, also reached through SaveSpotSaleTxt, builds a nested map of business type,
 * part name and Apply/Content pairs that GetDisplaySetting and GetAllPartStr search. The loaders
 * must run first: trade lookups return empty or null until then, and main lookups for a known
 * XPath dereference the unloaded array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows;
using HSUCF.Tools;
using HSUCF.WPF.Core;

namespace COM.XmlOperate
{
    public class XMLForTxtHelper
    {
        private const string tradeContentPath = @"Config\\sys\\Dispaly\\DisplayAllTrade.xml";
        private const string tradeContentXPath = "Trades/Trade";
        /// <summary>
        /// Indexed in step with lstXpath; stays null until SaveMainTxt runs, and a slot is null if
        /// its XPath was never read.
        /// </summary>
        private static List<DisplayModel>[] LstArrayMain = null;
        private static List<DisplayModel>[] LstSpotSale = null;
        /// <summary>
        /// Business type to part name to ordered (Apply, Content) pairs; assigned only after a
        /// complete parse, so null means not yet loaded or the last load failed.
        /// </summary>
        private static Dictionary<enumBizType, Dictionary<string, List<Tuple<string, string>>>> dicTradeAll = null;
        /// <summary>
        /// Position matters: an XPath's index here is the slot ReadTxt fills and GetIndex returns,
        /// so reordering or inserting entries shifts every slot after it; callers must pass one of
        /// these strings exactly.
        /// </summary>
        private static string[] lstXpath = {"MainDisplay/LoginWnd/Display",
                                           "MainDisplay/CommuniSet/Display",
                                           "MainDisplay/MarketUc/ColSet/Display",
                                           "MainDisplay/MarketUc/AnalyseMenu/Display",
                                           "MainDisplay/MarketUc/TimeLine/Base/Display",
                                           "MainDisplay/MarketUc/TimeLine/InfoPanel/Display",
                                           "MainDisplay/MarketUc/KLine/Base/Display",
                                           "MainDisplay/MarketUc/KLine/InfoPanel/Display",
                                           "MainDisplay/MarketUc/KLine/Base/KLinePeriod/Display",
                                           "MainDisplay/MarketUc/BaseInfo/Display",
                                           "MainDisplay/MarketUc/PriceStep/Display",
                                           "MainDisplay/MarketUc/TimeLine/Base/DateType/Display",
                                           "MainDisplay/MarketUc/TimeLine/Base/MulteType/Display",
                                           "MainDisplay/MarketUc/TimeLine/Base/ExcelFenshiTitle/Display",
                                           "MainDisplay/MarketUc/TimeLine/Base/ExcelFenbiTitle/Display",
                                           "MainDisplay/MarketUc/KLine/Base/KLinePic/Display",
                                           "MainDisplay/MarketUc/KLine/Base/KLineOutExcel/Display",
                                           "MainDisplay/MarketUc/H5Connect/FiveBuy/Display",
                                           "MainDisplay/MarketUc/H5Connect/FiveSell/Display",
                                           "MainDisplay/MarketUc/H5Connect/BuyAndSell/Display",
                                           "MainDisplay/MarketUc/H5Connect/MarketCodeName/Display",
                                           "MainDisplay/MarketUc/H5Connect/MarketState/Display",
                                           "MainDisplay/MarketUc/QuotePanel/IndexStock/Display",
                                           "MainDisplay/MarketUc/MultePeriodPic/Display",
                                           "MainDisplay/MarketUc/H5Connect/DelistFiveSell/Display",
                                           "MainDisplay/MarketUc/H5Connect/DelistFiveBuy/Display"
                                           };
        public static string GetMainContent(string xpath, string apply)
        {
            return XMLForTxtHelper.GetContent(xpath, apply, XMLForTxtHelper.lstXpath, XMLForTxtHelper.LstArrayMain);
        }

        public static Dictionary<string,string> GetMainDictionary(string xpath)
        {
            return XMLForTxtHelper.GetDictionary(xpath,  XMLForTxtHelper.lstXpath, XMLForTxtHelper.LstArrayMain);
        }

        /// <summary>
        /// Returns the Content of the first model whose Apply equals apply in the slot for xpath,
        /// or an empty string when the XPath is not in the table or no model matches; for example,
        /// "MainDisplay/CommuniSet/Display" gives index 1, so lst[1] is searched.
        /// </summary>
        private static string GetContent(string xpath, string apply, string[] xpathArray, List<DisplayModel>[] lst)
        {
            int index = XMLForTxtHelper.GetIndex(xpathArray, xpath);
            string str = string.Empty;
            if (index > -1)
            {
                DisplayModel displayModel = lst[index].FirstOrDefault<DisplayModel>(a => a.Apply == apply);
                if (displayModel != null)
                {
                    str = displayModel.Content;
                }
            }
            return str;
        }

        /// <summary>
        /// Builds a new dictionary from the slot's models on each call; an unknown XPath yields an
        /// empty dictionary, and two models with the same Apply make Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        private static Dictionary<string,string> GetDictionary(string xpath, string[] xpathArray, List<DisplayModel>[] lst)
        {
            Dictionary<string, string> tarDic = new Dictionary<string, string>();
            int index = XMLForTxtHelper.GetIndex(xpathArray, xpath);
            if (index > -1)
            {
                lst[index].ForEach(q => { tarDic.Add(q.Apply, q.Content); });
            }
            return tarDic;
        }

        public static void SaveSpotSaleTxt()
        {
            ReadTradeContent();
        }

        public static void SaveMainTxt()
        {
            XMLForTxtHelper.LstArrayMain = XMLForTxtHelper.ReadTxt(@"Config\\sys\\Dispaly\\DisplayMain.xml", XMLForTxtHelper.lstXpath);
        }

        /// <summary>
        /// Returns the Content paired with key, comparing against the trimmed Apply text while key
        /// is used as given, so an Apply of " Save " matches key "Save" but not " Save ". The
        /// search stops at the first part named partName; an unloaded cache, unknown type, unknown
        /// part or missing key all give an empty string.
        /// </summary>
        internal static string GetDisplaySetting(enumBizType bizType, string partName, string key)
        {
            string rev = string.Empty;
            if (dicTradeAll == null)
            {
                return rev;
            }
            foreach (var tradeItem in dicTradeAll)
            {
                if (tradeItem.Key == bizType)
                {
                    foreach (var partItem in tradeItem.Value)
                    {
                        if (partItem.Key == partName)
                        {
                            var findItem = partItem.Value.FirstOrDefault(a => a.Item1.Trim() == key);
                            if (findItem != null)
                            {
                                rev = findItem.Item2;
                            }
                            return rev;
                        }
                    }
                }
            }
            return rev;
        }

        /// <summary>
        /// Returns the cached list itself, not a copy, so changes a caller makes to it show up in
        /// later lookups; null when the cache is unloaded or the type or part is absent.
        /// </summary>
        internal static List<Tuple<string,string>> GetAllPartStr(enumBizType bizType, string partName)
        {
            List<Tuple<string, string>> rev = null;
            if (dicTradeAll == null)
            {
                return rev;
            }
            foreach (var tradeItem in dicTradeAll)
            {
                if (tradeItem.Key == bizType)
                {
                    foreach (var partItem in tradeItem.Value)
                    {
                        if (partItem.Key == partName)
                        {
                            rev = partItem.Value;
                            return rev;
                        }
                    }
                }
            }
            return rev;
        }

        public static void ReadTradeContent()
        {
            // Loads only once: after a successful parse later calls do nothing, while a null
            // document or a failed parse leaves the cache null so the next call tries again.
            if (dicTradeAll == null)
            {
                var tradeAll = new Dictionary<enumBizType, Dictionary<string, List<Tuple<string, string>>>>();
                var hsXmlReader = new HSXmlReader();
                XmlDocument doc = DESCryptoService.GetDocument(XMLForTxtHelper.tradeContentPath);
                if (doc == null)
                    return;
                hsXmlReader.Document = doc;
                try
                {
                    var tradeNodeList = hsXmlReader.GetXmlNodeList(tradeContentXPath);
                    foreach (XmlNode tradeNode in tradeNodeList)
                    {
                        // The Name attribute must spell an enumBizType member; Enum.Parse throws
                        // otherwise, and the catch below discards the whole partial map.
                        var tradeName = (enumBizType)Enum.Parse(typeof(enumBizType),tradeNode.Attributes["Name"].Value);
                        Dictionary<string, List<Tuple<string, string>>> dicKeyContent = new Dictionary<string, List<Tuple<string, string>>>();
                        foreach (XmlNode partNode in tradeNode.ChildNodes)
                        {
                            string partName = partNode.Attributes["Name"].Value.ToString();
                            List<Tuple<string, string>> lstKeyContent = new List<Tuple<string, string>>();
                            foreach (XmlNode keyContentNode in partNode.ChildNodes)
                            {
                                Tuple<string, string> keyContent = new Tuple<string, string>(keyContentNode.Attributes["Apply"].Value.ToString(), keyContentNode.Attributes["Content"].Value.ToString());
                                lstKeyContent.Add(keyContent);

                            }
                            // Part names must be unique within one trade and trade names unique
                            // across the file, since Dictionary.Add throws on a repeated key.
                            dicKeyContent.Add(partName, lstKeyContent);
                        }
                        tradeAll.Add(tradeName, dicKeyContent);
                    }
                    // Published only here, after every node has parsed, so readers never see a
                    // half-built map.
                    dicTradeAll = tradeAll;
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Linear scan with exact, case-sensitive string equality; returns the first matching
        /// position or -1.
        /// </summary>
        private static int GetIndex(string[] lst, string str)
        {
            for (int index = 0; index < lst.Length; ++index)
            {
                if (str == lst[index])
                    return index;
            }
            return -1;
        }

        /// <summary>
        /// Allocates one slot per XPath and fills slot i from the nodes matching xpath[i], so the
        /// result always has xpath.Length slots. A missing document returns the array with every
        /// slot null. An exception, such as from a node lacking its Apply or Content attribute, is
        /// logged and leaves that slot and all later ones null, while earlier slots keep their
        /// lists.
        /// </summary>
        private static List<DisplayModel>[] ReadTxt(string path, string[] xpath)
        {
            int length = xpath.Length;
            List<DisplayModel>[] displayModelsArray = new List<DisplayModel>[length];
            var hsXmlReader = new HSXmlReader();
            XmlDocument doc = DESCryptoService.GetDocument(path);
            if (doc != null)
            {
                hsXmlReader.Document = doc;
                try
                {
                    for (int index1 = 0; index1 < length; ++index1)
                    {
                        List<DisplayModel> displayModelList = new List<DisplayModel>();
                        foreach (XmlNode xmlNode in hsXmlReader.GetXmlNodeList(xpath[index1]))
                        {
                            DisplayModel displayModel = new DisplayModel()
                            {
                                Apply = xmlNode.Attributes["Apply"].Value.ToString(),
                                Content = xmlNode.Attributes["Content"].Value.ToString()
                            };
                            displayModelList.Add(displayModel);
                        }
                        displayModelsArray[index1] = displayModelList;
                    }
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
            }
            return displayModelsArray;
        }
    }
}
