/*
 * Loads the client's configuration XML into static collections on XmlGrobal and GlobalData, and
 * writes user edits back to those files. The one instance is built by the static constructor and
 * reached through Instance. Each reader opens its file, walks fixed node paths and fills fresh
 * local collections. It then assigns them to the globals, so a later read replaces earlier data
 * rather than merging with it. The save methods clear whole sections and rebuild them from the
 * current globals before rewriting the file. Block data is separate: GetBlockXML sends the stored
 * CRC from fileCRC.xml to the server and writes back any data returned, and ReadBlock later builds
 * a block tree from that file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Xml;
using COM.Model;
using COM.XmlOperate.KeyValueCvt;
using Hundsun.Framework.H5Common;
using Hundsun.Framework.H5Service;
using HSUCF.Tools;
using HSUCF.WPF.Core;
using System.Windows.Input;
using System.IO;

namespace COM.XmlOperate
{
    /// <summary>
    /// XML文件操作连接
    /// 单例
    /// </summary>
	public class XMLOperate
	{
		#region 静态属性
		
		/// <summary>
		/// Assigned once, in the static constructor, so Instance returns this object from the first
		/// access onward.
		/// </summary>
		private static XMLOperate _Instance = null;
		/// <summary>
		/// A relative path, resolved against the process's current directory by File and
		/// FileStream. ReadBlock opens the same file name under AppDomain BaseDirectory, so both
		/// refer to one file only when those two directories match.
		/// </summary>
		private const string pathBlock = "Config/user/block.xml";
		/// <summary>
		/// The CRC index holds crcs/crc elements with fileName and fileCRC attributes. GetFilecrc
		/// reads it and SetFileCrc rewrites it.
		/// </summary>
		private const string pathCrc = @"Config\sys\ContentUpdata\fileCRC.xml";
		/// <summary>
		/// Used both as the file name requested from the server and as the fileName key in the CRC
		/// index, which ties a downloaded file to its stored CRC.
		/// </summary>
		private const string blockxml = "block.xml";
		/// <summary>
		/// 单例实例
		/// </summary>
		public static XMLOperate Instance
		{
			get
			{
				return _Instance;
			}
		}
        /// <summary>
        /// Runs before Instance or any static member is first used, so the static GetMenuInfoByXml
        /// can call Instance safely.
        /// </summary>
        static XMLOperate()
        {
            _Instance = new XMLOperate();
        }
        #endregion

        #region 读取市场设置

        /// <summary>
        /// 读取市场信息设置
        /// </summary>
        public void ReadMarketSetting()
        {
            // New collections on every call; each one replaces its global instead of adding to the
            // previous contents.
            Dictionary<string, string> rightMenuCellDic = new Dictionary<string, string>();
            Dictionary<string, string> delistRightMenuCellDic = new Dictionary<string, string>();
            List<string> headerList = new List<string>();
            Dictionary<string, string> marketMenus = new Dictionary<string, string>();
            Dictionary<string, string> quotfiledMap = new Dictionary<string, string>();

            HSXmlReader reader = new HSXmlReader();
            // A null result means the file could not be loaded. In that case the four menu globals
            // keep their previous values.
            XmlDocument xmldoc = DESCryptoService.GetDocument(@"Config\sys\SystemFuncAll\MarketSetting.xml");
            if (xmldoc != null)
            {
                reader.Document = xmldoc;
                // Each child element becomes an entry keyed by its tag name, with its text as the
                // value. Two children with the same tag make Dictionary.Add throw, and nothing
                // here catches it, so the caller gets the exception with only some globals
                // updated.
                foreach (XmlNode node in reader.GetXmlNode(@"Market/RightMenu/Cell", 0).ChildNodes)
                {
                    rightMenuCellDic.Add(node.Name, node.InnerText);
                }
                XmlGrobal.GB_RightMenuCell = rightMenuCellDic;
                // Same tag-name-to-text mapping as Cell, stored in its own global.
                foreach (XmlNode node in reader.GetXmlNode(@"Market/RightMenu/DelistCell", 0).ChildNodes)
                {
                    delistRightMenuCellDic.Add(node.Name, node.InnerText);
                }
                XmlGrobal.GB_DelistRightMenuCell = delistRightMenuCellDic;
                //右键
                foreach (XmlNode node in reader.GetXmlNode(@"Market/RightMenu/Header", 0).ChildNodes)
                {
                    // Header keeps only the element text, in document order. Repeated values are
                    // allowed here, unlike in the dictionaries.
                    headerList.Add(node.InnerText);
                }
                XmlGrobal.GB_RightMenuHeader = headerList;
                //菜单栏
                foreach (XmlNode node in reader.GetXmlNode(@"Market/MarketMenus", 0).ChildNodes)
                {
                    marketMenus.Add(node.Name, node.InnerText);
                }
                XmlGrobal.GB_MarketMenus = marketMenus;
                //映射
                foreach (XmlNode node in reader.GetXmlNode(@"Market/QuotationField", 0).ChildNodes)
				{
					quotfiledMap.Add(node.Name, node.InnerText);
				}
			}
			// This line sits outside the null check. When the document is missing, GB_MarQuotField
			// is still reset to an empty map while the other globals stay unchanged.
			XmlGrobal.GB_MarQuotField = quotfiledMap;
        }
        #endregion

        #region 读取板块
		/// <summary>
		/// 读取板块
		/// </summary>
        public void ReadBlock()
        {
            HSXmlReader reader = new HSXmlReader();
            // Loaded with HSXmlReader.Load from the base directory, not through
            // DESCryptoService.GetDocument like most other readers.
            reader.Load(AppDomain.CurrentDomain.BaseDirectory + @"Config\user\block.xml");
            List<BlockInfo> allBlock = new List<BlockInfo>();
            // Each child of root is one block, and its label, level, pcode, blockcode and market
            // attributes are required. A missing attribute makes Attributes[...] return null and
            // .Value throw NullReferenceException, which is not caught here.
            foreach (XmlNode node in reader.GetXmlNode("root", 0).ChildNodes)
            {
                BlockInfo master = new BlockInfo();
                master.Name = node.Attributes["label"].Value;
                // Convert.ToInt32 throws FormatException for non-numeric level text, which aborts
                // the whole read.
                master.Level = Convert.ToInt32(node.Attributes["level"].Value);
                master.Pcode = node.Attributes["pcode"].Value;
                master.Code = node.Attributes["blockcode"].Value;
                master.Market = node.Attributes["market"].Value;

                // An element's ChildNodes is an empty list rather than null when it has no
                // children, so a block without members gets an empty MemChildren list.
                if (node.ChildNodes != null)
                {
                    List<BlockMber> bms = new List<BlockMber>();
                    // Each member needs code, market and mktype attributes.
                    foreach (XmlNode nodeMember in node.ChildNodes)
                    {
                        BlockMber bm = new BlockMber();
                        bm.code = nodeMember.Attributes["code"].Value;
                        bm.marketCode = nodeMember.Attributes["market"].Value;
                        bm.typeCode = nodeMember.Attributes["mktype"].Value;
                        bms.Add(bm);
                    }
                    master.MemChildren = bms;
                }
                allBlock.Add(master);
            }
            // This second pass turns the flat list into a tree. Level-0 blocks become roots and
            // are added to GB_BlockDic, which is not cleared here. Any other block is appended to
            // the Children of the first block with the same market whose Code equals its Pcode.
            // Example: level 1, pcode 10, market 1 goes under blockcode 10, market 1. A block with
            // no matching parent is silently left out of the tree.
            foreach (BlockInfo block in allBlock)
            {
                if (block.Level == 0)
                {
                    XmlGrobal.GB_BlockDic.Add(Tuple.Create(block.Market, block));
                    continue;
                }
                // The search covers every block, not just roots, so deeper levels attach to their
                // own parents. Order in the file does not matter because blocks are linked by
                // reference.
                foreach (BlockInfo masterFind in allBlock)
                {
                    if (masterFind.Code == block.Pcode && masterFind.Market == block.Market)
                    {
                        masterFind.Children.Add(block);
                        break;
                    }
                }
            }
        }
		
		/// <summary>
		/// Requests block.xml from the server together with the CRC stored for it, replaces the
		/// local file with any data returned, and stores the new CRC.
		/// </summary>
		internal void GetBlockXML()
		{
			string block_Crc = GetFilecrc(blockxml);
			MsgFile fileXML = new MsgFile();
			try
			{
				// Uses the Mic of the first market of the first configured server. An empty list
				// throws here; the exception is caught and logged like a failed server call.
				string mic = XmlGrobal.H5_Server[0].Markets[0].Mic;
				// Non-numeric or out-of-range CRC text makes Convert.ToUInt32 throw, and the
				// server call is then skipped.
				uint crc = (String.IsNullOrEmpty(block_Crc) ? 0 : Convert.ToUInt32(block_Crc));
				fileXML = H5ServiceCaller.GetMsgFile(mic, 0, blockxml, 5 * 1024 * 1024, crc, 5000, "gbk");
			}
			catch (Exception exp)
			{
				UcfContext.LogError(exp.ToString());
			}
			
			// If the try block threw, fileXML is still the fresh MsgFile created above, and this
			// check runs on that unfilled object. A non-zero ErrorNo deletes the local block.xml
			// and returns without touching the CRC index.
			if (fileXML.ErrorNo != 0)
			{
				if (File.Exists(pathBlock))
				{
					File.Delete(pathBlock);
				}
				return;
			}

			// When the data is null or empty, the local file and stored CRC are left as they are.
			if (fileXML.OriginalData != null && fileXML.OriginalData.Length != 0)
			{
				try
				{
					// The old file is deleted first because FileMode.OpenOrCreate does not
					// truncate. Writing a shorter payload into the existing file would otherwise
					// leave its old trailing bytes in place.
					if (File.Exists(pathBlock))
					{
						File.Delete(pathBlock);
					}
					using (FileStream fs = new FileStream(pathBlock, FileMode.OpenOrCreate))
					{
						fs.Write(fileXML.OriginalData, 0, fileXML.OriginalData.Length);
					}
					// The CRC is stored only after the write finishes. If the delete or the write
					// throws, the catch logs it and the index keeps its previous value.
					SetFileCrc(blockxml, fileXML.CRC.ToString());
				}
				catch (Exception e)
				{
					UcfContext.LogError(e.ToString());
				}
			}

		}
		
		/// <summary>
		/// Returns the fileCRC of the first crc entry whose fileName matches. It returns an empty
		/// string when there is no match, and also when loading fails or an entry lacks fileName,
		/// after logging the exception.
		/// </summary>
		private string GetFilecrc(string filename)
		{
			string fileCRC = string.Empty;
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.Load(pathCrc);
				foreach (XmlNode node in doc.SelectNodes("crcs/crc"))
				{
					if (node.Attributes["fileName"].Value == filename)
					{
						fileCRC = node.Attributes["fileCRC"].Value;
						break;
					}
				}
			}
			catch (Exception exp)
			{
				UcfContext.LogError(exp.ToString());
			}
			return fileCRC;
		}

		/// <summary>
		/// Updates the first matching entry or appends a new crc element under crcs, then saves the
		/// index. It returns true only after a successful save. A missing index file makes Load
		/// throw, so no entry is created and false is returned.
		/// </summary>
		private bool SetFileCrc(string filename, string crc)
		{
			bool ret = false;
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.Load(pathCrc);
				bool isFind = false;
				foreach (XmlNode node in doc.SelectNodes("crcs/crc"))
                {
                    if (node.Attributes["fileName"].Value == filename)
                    {
                        isFind = true;
                        node.Attributes["fileCRC"].Value = crc;
                        break;
                    }
                }
                if (!isFind)
                {
                    // If the document has no crcs root, root is null and AppendChild throws. The
                    // catch turns this into a false result.
                    XmlNode root = doc.SelectSingleNode("crcs");
                    XmlElement bs = doc.CreateElement("crc");
                    bs.SetAttribute("fileName", filename);
                    bs.SetAttribute("fileCRC", crc);
                    root.AppendChild(bs);
                }
				doc.Save(pathCrc);
				ret = true;
			}
			catch (Exception exp)
			{
				UcfContext.LogError(exp.ToString());
			}
			return ret;
        }
        #endregion

        #region 读取系统参数
        /// <summary>
        /// 导出Excel自定义表头
        /// </summary>
        public void GetOptionExcelFileDic()
        {
            // Replaces the map with exactly two fixed entries that map the ProdCode and HqTypeCode
            // property names to Chinese column titles.
            XmlGrobal.GB_OptionExcelFile = new Dictionary<string, string>();
            XmlGrobal.GB_OptionExcelFile.Add("ProdCode", "代码");
            XmlGrobal.GB_OptionExcelFile.Add("HqTypeCode", "类型");
        }      
        /// <summary>
        /// 读取系统参数
        /// </summary>
        public void ReadSystemSetting()
        {
            //读取自选股票列表
            XmlGrobal.GB_OptionalPlate = GetOptionalPlate(@"Config\user\UserSettings.xml", "UserSettings/OptionalPlate");
            //读取消息弹出设置列表
            XmlGrobal.GB_MessageBoxDic = GetMSGBoxShowNode(@"Config\sys\Dispaly\DisplayMain.xml", "MainDisplay/MessageBoxShow");
        }
        /// <summary>
        /// 读取系统操作参数
        /// </summary>
        public void ReadSysTemParam()
        {
            // All five collections are built locally and assigned to XmlGrobal together at the
            // end. An exception partway through therefore leaves all five previous globals in
            // place.
            Dictionary<string, string> operateSystem = new Dictionary<string, string>();
            List<ShortcutKeySet> shortcutKeySetList = new List<ShortcutKeySet>();
            Dictionary<string, Dictionary<string, bool>> dicOrderTransactSet = new Dictionary<string, Dictionary<string, bool>>();
            Dictionary<string, Dictionary<string, Key>> dicTradeKeySet = new Dictionary<string, Dictionary<string, Key>>();
            Dictionary<string, List<TradeKUiKeyModel>> tradeUIdic = new Dictionary<string, List<TradeKUiKeyModel>>();


            HSXmlReader reader = new HSXmlReader();
            XmlDocument xmldoc = DESCryptoService.GetDocument(@"Config\user\UserSettings.xml");
            if (xmldoc != null)
            {
                reader.Document = xmldoc;
                #region 用户列表设置
                // Runs before the other sections, so its effect stays even if a later section
                // throws.
                XmlGrobal.HqDatagridHelper.ReadConfigXml(reader, "UserSettings/DatagridGroup/Group");
                #endregion
               
                var systemNodes = reader.GetXmlNode("UserSettings/Operatesetting/System", 0).ChildNodes;
                foreach (XmlNode node in systemNodes)
                {
                    // Needs Name and Data on every child. A repeated Name throws from
                    // Dictionary.Add.
                    operateSystem.Add(node.Attributes["Name"].Value, node.Attributes["Data"].Value);
                }
                var shortNodes = reader.GetXmlNode("UserSettings/Operatesetting/ShortcutKeys", 0).ChildNodes;
                foreach (XmlNode node in shortNodes)
                {
                    ShortcutKeySet scks = new ShortcutKeySet();
                    scks.FuncName = node.Attributes["FuncName"].Value;
                    scks.ShortcutKeyName = node.Attributes["ShortcutKeyName"].Value;
                    shortcutKeySetList.Add(scks);
                }
                // Every TradeSetting under ComSet becomes an inner map from Param Name to a
                // boolean, keyed by the TradeSetting's own Name.
                var ordChiledNodes = reader.GetXmlNodeList("UserSettings/Operatesetting/Trade/ComSet/TradeSetting");
                foreach (XmlNode node in ordChiledNodes)
                {
                    Dictionary<string, bool> valDic = new Dictionary<string, bool>();
                    foreach(XmlNode node2 in node.ChildNodes)
                    {
                        bool valueb = false;
                        // bool.TryParse accepts only true or false, in any letter case. Other text
                        // such as "1" leaves valueb false and raises no error.
                        bool.TryParse(node2.Attributes["Data"].Value,out valueb);
                        valDic.Add(node2.Attributes["Name"].Value, valueb);
                    }
                    dicOrderTransactSet.Add(node.Attributes["Name"].Value, valDic);
                }

                var keySetChiledNodes = reader.GetXmlNodeList("UserSettings/Operatesetting/Trade/ShortcutKeySet/TradeSetting");
                foreach (XmlNode node in keySetChiledNodes)
                {
                    Dictionary<string, Key> dicKeys = new Dictionary<string, Key>();
                    foreach (XmlNode node2 in node.ChildNodes)
                    {
                        // Enum.Parse is case-sensitive by name, so "F5" becomes Key.F5. An unknown
                        // name throws ArgumentException and abandons the whole read.
                        dicKeys.Add(node2.Attributes["FuncName"].Value, (Key)Enum.Parse(typeof(Key), node2.Attributes["ShortcutKeyName"].Value));
                    }
                    dicTradeKeySet.Add(node.Attributes["Name"].Value, dicKeys);
                }

                var uiKeys = reader.GetXmlNodeList("UserSettings/TradeUI/ShutKeys");
                foreach (XmlNode node in uiKeys)
                {
                    List<TradeKUiKeyModel> uidKeys = new List<TradeKUiKeyModel>();
                    foreach (XmlNode node2 in node.ChildNodes)
                    {
                        // Each ShutKey child needs Name, FuncName, an integer ID and a Key name.
                        // Entries keep document order within their ShutKeys group.
                        uidKeys.Add(new TradeKUiKeyModel()
                        {
                            Name = node2.Attributes["Name"].Value,
                            Func = node2.Attributes["FuncName"].Value,
                            ID = Convert.ToInt32(node2.Attributes["ID"].Value),
                            FuncKey = (Key)Enum.Parse(typeof(Key), node2.Attributes["Key"].Value)
                        });
                    }
                    tradeUIdic.Add(node.Attributes["Name"].Value, uidKeys);
                }


                // Published only after every section parsed without error. SaveTemParam writes
                // these same five globals back.
                XmlGrobal.OperateSystem = operateSystem;
                XmlGrobal.ShortcutKeySets = shortcutKeySetList;
                XmlGrobal.OrdRansact = dicOrderTransactSet;
                XmlGrobal.TradeKey = dicTradeKeySet;
                XmlGrobal.TradeUI = tradeUIdic;

            }

        }
        #endregion

        #region 读取摘牌信息配置
        /// <summary>
        /// 读取摘牌信息配置
        /// </summary>
        public void ReadDelistSettingXml()
        {
            // Maps each panel's tag name to its list of display entries.
            Dictionary<string, List<HangConfig>> plateDic = new Dictionary<string, List<HangConfig>>();
            HSXmlReader cr = new HSXmlReader();
            XmlDocument xmldoc = DESCryptoService.GetDocument(@"Config\sys\SystemFuncAll\DelistSetting.xml");
            if (xmldoc == null)
            {
                // Returning here keeps the previous HangPlateList.
                return;
            }
            cr.Document = xmldoc;
            // An XmlNode enumerates its own child nodes, so each child of QuotePanel is one panel,
            // keyed by its tag name.
            foreach (XmlNode node in cr.GetXmlNode(@"HangDelist/QuotePanel", 0))
            {
                List<HangConfig> plate = new List<HangConfig>();
                string plateCode = node.Name;
                foreach (XmlNode quote in node.ChildNodes)
                {
                    HangConfig hangInfo = new HangConfig();
                    hangInfo.Name = quote.Attributes["Name"].Value;
                    hangInfo.Content = quote.Attributes["Content"].Value;
                    // Order must be an integer, and Visible must be "True" or "False" in any
                    // letter case, for Convert.ToBoolean. Other text throws, and nothing here
                    // catches it.
                    hangInfo.Order = Convert.ToInt32(quote.Attributes["Order"].Value);
                    hangInfo.Visible = Convert.ToBoolean(quote.Attributes["Visible"].Value);
                    plate.Add(hangInfo);
                }
                plateDic.Add(plateCode, plate);
            }
            XmlGrobal.HangPlateList = plateDic;
        }
		#endregion

        #region 应用列表设置
		/// <summary>
		/// 应用列表设置
		/// </summary>
		/// <param name="path">XML文件地址</param>
		/// <param name="nodePath">对应节点</param>
		/// <param name="plugType">参照StockColumnPlugType</param>
		/// <param name="funcType">参照 StockColumnFuncType</param>
        public StockColumns GetStockColumns(string path, string nodePath, int plugType,int funcType)
        {
            // The initializer calls ReadXmlNode first to load the header map. It also keeps
            // XmlPath and NodePath so ChangStockColumn can later write the edited header back to
            // the same file and node.
            StockColumns stockColumn = new StockColumns
            {
                GridHeader = ReadXmlNode(path, nodePath),
                PlugType = plugType,
                FuncType = funcType,
                XmlPath = path,
                NodePath = nodePath
            };
            return stockColumn;
        }
        /// <summary>
        /// 读取Xml节点函数
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="nodepath">节点</param>
        /// <returns>返回含有节点对的Dictionary</returns>
        public Dictionary<string, string> ReadXmlNode(string path, string nodepath)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            HSXmlReader reader = new HSXmlReader();
            // There is no try here. A missing file, or a node path that matches nothing, raises an
            // exception to the caller instead of returning an empty map.
            reader.Load(path);
            XmlNode node = reader.GetXmlNode(nodepath, 0);
            foreach (XmlNode node2 in node.ChildNodes)
            {
                // Tag name to text, as in the market settings. Two children with the same tag
                // throw.
                dic.Add(node2.Name, node2.InnerText);
            }
            return dic;
        }
        /// <summary>
        /// 改变列表
        /// </summary>
        /// <param name="stock">列表设置</param>
        public void ChangStockColumn(StockColumns stock)
        {
            // Updates the first cached entry with the same NodePath; XmlPath is not compared. The
            // file is rewritten afterward even if no cached entry matched.
            foreach (var item in XmlGrobal.User_StockColumn)
            {
                if (item.NodePath == stock.NodePath)
                {
                    item.GridHeader = stock.GridHeader;
                    break;
                }
            }
            CreateOrUpdateXmlNodeByXPath(stock.XmlPath, stock.NodePath, stock.GridHeader);
        }
        /// <summary>
        /// 创建XML节点
        /// </summary>
        /// <param name="xmlFileName">配置文件路径</param>
        /// <param name="xpath">要创建的节点</param>
        /// <param name="nodes">要创建的节点的下级所有节点名和内容
        /// 键为节点名，值为内容</param>
        public bool CreateOrUpdateXmlNodeByXPath(string xmlFileName, string xpath, Dictionary<string, string> nodes)
        {
            // If xpath matches nothing, the document is saved unchanged and true is still
            // returned, so true does not prove the node was written.
            bool ret = false;
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                // Loaded and saved as plain XML through XmlDocument, without DESCryptoService.
                xmlDoc.Load(xmlFileName);
                XmlNode node = xmlDoc.SelectSingleNode(xpath);
                if (node != null)
                {
                    //清空节点内部所有子节点
                    node.RemoveAll();
                    //生成新节点
                    foreach (var key in nodes)
                    {
                        // CreateElement throws for a key that is not a valid XML name, such as one
                        // starting with a digit. The catch logs it and returns false, and the file
                        // is not saved. RemoveAll above has also stripped the target element's
                        // attributes.
                        XmlElement ele = xmlDoc.CreateElement(key.Key);
                        ele.InnerText = key.Value;
                        node.AppendChild(ele);
                    }
                }
                xmlDoc.Save(xmlFileName);
                ret = true;
            }
            catch (Exception exp)
            {
                UcfContext.LogError(exp.ToString());
            }
            return ret;
        }
        #endregion
        
        #region 节点定义
        /// <summary>
        /// 读取自选股票列表
        /// </summary>
        /// <param name="nodepath">对应节点</param>
        public Dictionary<string, List<StockXMLIn>> GetOptionalPlate(string path, string nodepath)
        {
            // Maps each plate name to its stocks and is read back from what SaveOptionalStock
            // writes.
            Dictionary<string, List<StockXMLIn>> plateDic = new Dictionary<string, List<StockXMLIn>>();
            HSXmlReader cr = new HSXmlReader();
            XmlDocument xmldoc = DESCryptoService.GetDocument(path);
            if (xmldoc != null)
            {
                cr.Document = xmldoc;

                // The node is expected to exist, and nothing in this method catches a failure when
                // it does not.
                XmlNode node = cr.GetXmlNode(nodepath, 0);
                foreach (XmlNode node2 in node.ChildNodes)
                {
                    var plate = node2.Attributes["Name"].Value;
                    List<StockXMLIn> list = new List<StockXMLIn>();
                    foreach (XmlNode node3 in node2.ChildNodes)
                    {
                        StockXMLIn xmlin = new StockXMLIn();
                        xmlin.ProdCode = node3.Attributes["ProdCode"].Value;
                        xmlin.HqTypeCode = node3.Attributes["HqTypeCode"].Value;
                        list.Add(xmlin);
                    }
                    // Plates with an empty Name are skipped. With a repeated Name, only the first
                    // plate is kept; for example, two plates named A keep only the first one's
                    // stocks.
                    if (!plate.Equals(string.Empty) && !plateDic.ContainsKey(plate))
                    {
                        plateDic.Add(plate, list);
                    }
                }
            }
            return plateDic;
        }
        /// <summary>
        /// 读取消息盒子设置
        /// </summary>
        /// <param name="nodepath">对应节点</param>
        public Dictionary<string, string> GetMSGBoxShowNode(string path, string nodepath)
        {
            // Each child's tag name maps to its text. A repeated tag throws from Dictionary.Add.
            Dictionary<string, string> dicMSGConfig = new Dictionary<string, string>();
            HSXmlReader cr = new HSXmlReader();
            XmlDocument xmldoc = DESCryptoService.GetDocument(path);
            if (xmldoc != null)
            {
                cr.Document = xmldoc;

                XmlNode node = cr.GetXmlNode(nodepath, 0);
                foreach (XmlNode node2 in node.ChildNodes)
                {
                    dicMSGConfig.Add(node2.Name, node2.InnerText);
                }
            }
            return dicMSGConfig;
        }
        #endregion
        /// <summary>
        /// 保存自选股和选择股列表
        /// </summary>
        /// <param name="optionalList">板块及其股票列表</param>
        public void SaveOptionalStock(Dictionary<string, ObservableCollection<Stock>> optionalList)
        {
            XmlDocument xmlDoc = null;
            try
            {
                xmlDoc = DESCryptoService.GetDocument(@"Config\user\UserSettings.xml");
                if (xmlDoc == null)
                {
                    return;
                }
                // If OptionalPlate is missing, nothing is rebuilt, but the document is still
                // encoded and written back below.
                XmlNode node = xmlDoc.SelectSingleNode("UserSettings/OptionalPlate");
                if (node != null)
                {
                    //清空节点内部所有子节点
                    node.RemoveAll();
                    //生成新节点
                    foreach (var item in optionalList)
                    {
                        var plateName = item.Key;
                        var stockList = item.Value;
                        // Writes the same Plate/Stock shape with the same attributes that
                        // GetOptionalPlate reads, so saved lists load back unchanged. Plate order
                        // follows the dictionary's enumeration order.
                        XmlElement plate = xmlDoc.CreateElement("Plate");
                        plate.SetAttribute("Name", plateName);
                        foreach (var stock in stockList)
                        {
                            XmlElement stockEle = xmlDoc.CreateElement("Stock");
                            stockEle.SetAttribute("ProdCode", stock.ProdCode);
                            stockEle.SetAttribute("HqTypeCode", stock.HqTypeCode);
                            plate.AppendChild(stockEle);
                        }
                        node.AppendChild(plate);
                    }
                }

                // Encodes the whole document and replaces the file under BaseDirectory with
                // WriteAllText. Any failure along the way is only logged.
                var data = DESCryptoService.Encode(xmlDoc.InnerXml);
                System.IO.File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + @"Config\user\UserSettings.xml", data);
            }
            catch (Exception exp)
            {
                UcfContext.LogError(exp.ToString());
            }
        }
		/// <summary>
		/// 保存参数设置
		/// </summary>
        public void SaveTemParam()
        {
            // This read is outside the try block. A null result returns without writing anything.
            XmlDocument xmldoc = DESCryptoService.GetDocument(@"Config\user\UserSettings.xml");
            if (xmldoc == null)
            {
                return;
            }
            try
            {
                #region 操作设置-系统
                // A missing section gives a null node, and RemoveAll then throws
                // NullReferenceException. The catch logs it, and the file is not written.
                XmlNode node = xmldoc.SelectSingleNode("UserSettings/Operatesetting/System");
                //清空节点内部所有子节点
                node.RemoveAll();
                //生成新节点
                foreach (var item in XmlGrobal.OperateSystem)
                {
                    // Same Param Name/Data shape that ReadSysTemParam reads back into
                    // OperateSystem.
                    XmlElement param = xmldoc.CreateElement("Param");
                    param.SetAttribute("Name", item.Key);
                    param.SetAttribute("Data", item.Value);
                    node.AppendChild(param);
                }
                #endregion
                #region 操作设置-快捷键
                node = xmldoc.SelectSingleNode("UserSettings/Operatesetting/ShortcutKeys");
                //清空节点内部所有子节点
                node.RemoveAll();
                //生成新节点
                foreach (var item in XmlGrobal.ShortcutKeySets)
                {
                    // ReadSysTemParam reads any child element here and checks only its attributes,
                    // so the ShortcutKey tag name is not validated on load.
                    XmlElement scks = xmldoc.CreateElement("ShortcutKey");
                    scks.SetAttribute("FuncName", item.FuncName);
                    scks.SetAttribute("ShortcutKeyName", item.ShortcutKeyName);
                    node.AppendChild(scks);
                }
                #endregion
                #region 交易设置
                XmlNodeList nds;
                // Every matching ComSet receives the full set of TradeSetting entries. If none
                // match, this section is not written.
                nds = xmldoc.SelectNodes("UserSettings/Operatesetting/Trade/ComSet");
                foreach (XmlNode subnode in nds)
                {
                    subnode.RemoveAll();
                    foreach (var ordTran in XmlGrobal.OrdRansact.Keys)
                    {
                        XmlElement tradeSetting = xmldoc.CreateElement("TradeSetting");
                        tradeSetting.SetAttribute("Name", ordTran);
                        foreach (var ordItem in XmlGrobal.OrdRansact[ordTran])
                        {
                            XmlElement param = xmldoc.CreateElement("Param");
                            param.SetAttribute("Name", ordItem.Key);
                            // bool.ToString writes "True" or "False", which bool.TryParse reads
                            // back on load.
                            param.SetAttribute("Data", ordItem.Value.ToString());
                            tradeSetting.AppendChild(param);
                        }
                        subnode.AppendChild(tradeSetting);
                    }
                }
                nds = xmldoc.SelectNodes("UserSettings/Operatesetting/Trade/ShortcutKeySet");
                foreach (XmlNode subnode in nds)
                {
                    subnode.RemoveAll();
                    foreach (var ordTran in XmlGrobal.TradeKey.Keys)
                    {
                        XmlElement tradeSetting = xmldoc.CreateElement("TradeSetting");
                        tradeSetting.SetAttribute("Name", ordTran);
                        foreach (var ordItem in XmlGrobal.TradeKey[ordTran])
                        {
                            XmlElement scks = xmldoc.CreateElement("ShortcutKey");
                            scks.SetAttribute("FuncName", ordItem.Key);
                            // Key.ToString writes the enum name, for example Key.F5 becomes "F5",
                            // and Enum.Parse turns it back into a Key on load.
                            scks.SetAttribute("ShortcutKeyName", ordItem.Value.ToString());
                            tradeSetting.AppendChild(scks);
                        }
                        subnode.AppendChild(tradeSetting);
                    }
                }
                #endregion
                #region 行情UI快捷键设置

                // Each ShutKeys group is rebuilt with Name, ID, FuncName and Key, the four
                // attributes ReadSysTemParam expects.
                XmlNodeList uinds = xmldoc.SelectNodes("UserSettings/TradeUI");
                foreach (XmlNode subnode in uinds)
                {
                    subnode.RemoveAll();
                    foreach (var uiname in XmlGrobal.TradeUI.Keys)
                    {
                        XmlElement tradeuiKeySet = xmldoc.CreateElement("ShutKeys");
                        tradeuiKeySet.SetAttribute("Name", uiname);
                        foreach (var ordItem in XmlGrobal.TradeUI[uiname])
                        {
                            XmlElement shutkeys = xmldoc.CreateElement("ShutKey");
                            shutkeys.SetAttribute("Name", ordItem.Name);
                            shutkeys.SetAttribute("ID", ordItem.ID.ToString());
                            shutkeys.SetAttribute("FuncName", ordItem.Func);
                            shutkeys.SetAttribute("Key", ordItem.FuncKey.ToString());

                            tradeuiKeySet.AppendChild(shutkeys);
                        }
                        subnode.AppendChild(tradeuiKeySet);
                    }
                }
                #endregion

                var data = DESCryptoService.Encode(xmldoc.InnerXml);
                // The write path is relative, so it resolves against the current directory;
                // SaveOptionalStock instead prefixes BaseDirectory.
                System.IO.File.WriteAllText("Config\\user\\UserSettings.xml", data);
            }
            catch (Exception exp)
            {
                UcfContext.LogError(exp.ToString());
            }
        }
        #region 菜单管理
        /// <summary>
        /// 读取菜单信息
        /// </summary>
        public List<MenuInfo> GetSystemMenus()
        {
            List<MenuInfo> menus = new List<MenuInfo>();
            HSXmlReader ini = new HSXmlReader();
            // Stays null and is only passed down; GetMenuFromXmlNode never reads it.
            XmlNode langNode = null;
            XmlDocument xmldoc = DESCryptoService.GetDocument(@"Config\sys\SystemFuncAll\SystemMenu.xml");
            if (xmldoc != null)
            {
                ini.Document = xmldoc;
                // Each top-level system/func node becomes one MenuInfo together with its whole
                // subtree. A null document yields an empty list.
                foreach (XmlNode node in ini.GetXmlNodeList("system/func"))
                {
                    MenuInfo info = GetMenuFromXmlNode(node, langNode);
                    menus.Add(info);
                }
            }
            return menus;
        }

        public void GetMarketMenuList()
        {
            // SystemMenu.xml is read twice: once inside GetSystemMenus for the func tree, and
            // again below for the system/Menu entries.
            XmlGrobal.GB_menuInfoList = GetSystemMenus();
            List<MarketBelong> marketList = new List<MarketBelong>();
            HSXmlReader cr = new HSXmlReader();
            XmlDocument xmldoc = DESCryptoService.GetDocument(@"Config\sys\SystemFuncAll\SystemMenu.xml");
            if (xmldoc != null)
            {
                cr.Document = xmldoc;
                foreach (XmlNode node in cr.GetXmlNodeList("system/Menu"))
                {
                    // Each Menu needs Name, an integer MenuID and MarketCode.
                    marketList.Add(new MarketBelong()
                    {
                        Name = node.Attributes["Name"].Value.ToString(),
                        MenuID = System.Convert.ToInt32(node.Attributes["MenuID"].Value),
                        MarketCode = node.Attributes["MarketCode"].Value.ToString(),
                    });
                }
            }
            // Assigned even when the document is null, which resets the list to empty.
            XmlGrobal.marketBelongList = marketList;
        }

        /// <summary>
        /// 根据节点取菜单项
        /// </summary>
        /// <param name="node">菜单节点</param>
        /// <param name="langNode">语言节点</param>
        public MenuInfo GetMenuFromXmlNode(XmlNode node, XmlNode langNode)
        {
            // ID must be an integer. ID, Name and IconResourceKey are required on every node at
            // every depth.
            MenuInfo info = new MenuInfo
            {
                ID = System.Convert.ToInt32(node.Attributes["ID"].Value),
                Name = node.Attributes["Name"].Value,
                IconResourceKey = node.Attributes["IconResourceKey"].Value,
            };
            // The optional attributes fall back to an empty URL, Visibility.Visible, and
            // FuncType.推广.
            if (node.Attributes["URL"] == null)
            {
                info.IndexURL = string.Empty;
            }
            else
            {
                info.IndexURL = node.Attributes["URL"].Value;
            }
            if (node.Attributes["IsVisible"] == null)
            {
                info.IsVisible = Visibility.Visible;
            }
            else
            {
                // Parsed by enum name with case-sensitive matching, so "Collapsed" works. Unknown
                // text throws.
                info.IsVisible = (Visibility)Enum.Parse(typeof(Visibility), node.Attributes["IsVisible"].Value);
            }
            if (node.Attributes["FuncType"] == null)
            {
                info.FuncType = FuncType.推广;
            }
            else
            {
                info.FuncType = (FuncType)Enum.Parse(typeof(FuncType), node.Attributes["FuncType"].Value);
            }
            // Recurses into every child node. Children is assigned only when children exist. A
            // comment node would fail because its Attributes is null.
            if ((node.ChildNodes != null) && (node.ChildNodes.Count > 0))
            {
                List<MenuInfo> subItems = new List<MenuInfo>();
                foreach (XmlNode subNode in node.ChildNodes)
                {
                    subItems.Add(GetMenuFromXmlNode(subNode, langNode));
                }
                info.Children = subItems;
            }
            return info;
        }
        /// <summary>
        /// 根据xml节点获取菜单项
        /// </summary>
        /// <param name="node">xml节点</param>
        /// <param name="langNode">语言节点</param>
        /// <param name="parntIndex">父菜单的索引</param>
        public MenuInfoStrID GetMenuFromXmlNodeForStrID(XmlNode node, XmlNode langNode, int parntIndex)
        {
            // ID stays as text here, unlike the integer ID in MenuInfo.
            MenuInfoStrID info = new MenuInfoStrID()
            {
                ID = node.Attributes["ID"].Value,
                Name = node.Attributes["Name"].Value,
                IconResourceKey = node.Attributes["IconResourceKey"].Value,
                parentIndex = parntIndex
            };
            if ((node.ChildNodes != null) && (node.ChildNodes.Count > 0))
            {
                List<MenuInfoStrID> subItems = new List<MenuInfoStrID>();
                foreach (XmlNode subNode in node.ChildNodes)
                {
                    // A child whose ID is CTMiddleManApply is kept only when GlobalData.MiddleMan
                    // is exactly "1". The check repeats at every depth through the recursion.
                    if (subNode.Attributes["ID"].Value == "CTMiddleManApply")//判断是否显示佣金申请
                    {
                        if (GlobalData.MiddleMan == "1")
                        {
                            // Children receive the same parntIndex as their parent, so every node
                            // in a tree carries its root's index rather than its own position.
                            subItems.Add(GetMenuFromXmlNodeForStrID(subNode, langNode, parntIndex));
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                        subItems.Add(GetMenuFromXmlNodeForStrID(subNode, langNode, parntIndex));
                }
                info.Children = subItems;
            }
            return info;
        }

        public static List<MenuInfoStrID> GetMenuInfoByXml(string xmlPath, string menuPath)
        {
            List<MenuInfoStrID> MenuList = new List<MenuInfoStrID>();
            HSXmlReader cr = new HSXmlReader();
            XmlDocument xmldoc = DESCryptoService.GetDocument(xmlPath);
            if (xmldoc != null)
            {
                XmlNode langNode = null;
                cr.Document = xmldoc;
                XmlNodeList nodeList = cr.GetXmlNodeList(menuPath);
                // Counts top-level nodes from 0. For example, the third node and all its
                // descendants get parentIndex 2.
                int id = 0;
                foreach (XmlNode node in nodeList)
                {
                    MenuInfoStrID menuInfo = Instance.GetMenuFromXmlNodeForStrID(node, langNode, id);
                    MenuList.Add(menuInfo);
                    id++;
                }
            }
            return MenuList;
        }

        #endregion

        public void LoadDic2No()
        {
            // Maps each dic attribute to the integer in its no attribute.
            Dictionary<string, int> dic = new Dictionary<string, int>();
            try
            {
                HSXmlReader reader = new HSXmlReader();
                // Loaded from a relative path with HSXmlReader.Load, not through DESCryptoService.
                reader.Load(@"HSUCF\H5\MarketMic.xml");
                var marketNodes = reader.GetXmlNode("root/DicToNo", 0).ChildNodes;
                foreach (XmlNode node in marketNodes)
                {
                    dic.Add(node.Attributes["dic"].Value, Convert.ToInt32(node.Attributes["no"].Value));
                }
            }
            catch (Exception exp)
            {
                UcfContext.LogError(exp.ToString());
            }
            // Assigned after the try block, so a failure midway publishes only the entries parsed
            // before it, or an empty map.
            XmlGrobal.H5_Mic = dic;
        }
		#region  访问权限开关
		 /// <summary>
        /// 读取不在弹出欢迎界面设置
        /// </summary>
        public void GetNeverShowWelcome()
        {
            // Stays false when the file is missing, no DisplayAnnounce entry exists, or parsing
            // throws.
            bool showWelcome = false;
            try
            {
                HSXmlReader reader = new HSXmlReader();
                XmlDocument xmldoc = DESCryptoService.GetDocument(@"Config\user\UserSettings.xml");
                if (xmldoc != null)
                {
                    reader.Document = xmldoc;
                    var subnodes = reader.GetXmlNode("UserSettings/Operatesetting/System", 0).ChildNodes;
                    foreach (XmlNode node in subnodes)
                    {
                        if (node.Attributes["Name"].Value == "DisplayAnnounce")
                        {
                            // Only the first Param named DisplayAnnounce counts. The flag is the
                            // negation of String2Bool applied to its Data.
                            showWelcome = !String2Value.String2Bool(node.Attributes["Data"].Value);
                            break;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                UcfContext.LogError(exp.ToString());
            }
            XmlGrobal.NeverShowWelcome = showWelcome;
        }
        /// <summary>
        /// 读取配置文件的咨询显示类型
        /// </summary>
        public void GetInfoType()
        {
            string infoType = string.Empty;
            try
            {
                HSXmlReader reader = new HSXmlReader();
                XmlDocument xmldoc = DESCryptoService.GetDocument(@"Config\sys\Resources\SystemSettings.xml");
                if (xmldoc == null)
                {
                    // This early return skips the assignment below, so InfoType keeps its previous
                    // value when the file is missing. An exception instead sets it to the empty
                    // string.
                    return;
                }
                reader.Document = xmldoc;
                var subnodes = reader.GetXmlNode("SystemSetting/InfoType", 0).InnerText;
                infoType = subnodes;
            }
            catch (Exception exp)
            {
                UcfContext.LogError(exp.ToString());
            }
            XmlGrobal.InfoType = infoType;
        }
        /// <summary>
        /// 读取状态股
        /// </summary>
        public void GetStatusStockList()
        {
            Dictionary<string, string> statusStocs = new Dictionary<string, string>();
            try
            {
                HSXmlReader reader = new HSXmlReader();
                XmlDocument xmldoc = DESCryptoService.GetDocument(@"Config\sys\Resources\SystemSettings.xml");
                if (xmldoc == null)
                {
                    // As in GetInfoType, a missing file leaves StatusStockList and the GlobalData
                    // flags unchanged.
                    return;
                }
                reader.Document = xmldoc;
                var subnodes = reader.GetXmlNode("SystemSetting/StatusStockList", 0).ChildNodes;
                foreach(XmlNode node in subnodes)
                {
                    // Maps ProdCode to Market. A repeated ProdCode throws, and the catch then
                    // skips the flags below while the entries read so far are still published.
                    statusStocs.Add(node.Attributes["ProdCode"].Value, node.Attributes["Market"].Value);
                }
                // Each flag is true for any text other than exactly "0", including empty text. A
                // missing node throws and leaves this flag and every later flag unset.
                GlobalData.IsTradeGetOnePrice = reader.GetXmlNode("SystemSetting/IsGetOnePrice", 0).InnerText != "0";
                GlobalData.CanNoName = reader.GetXmlNode("SystemSetting/CanNoName", 0).InnerText != "0";
                GlobalData.IsHideSecdName = reader.GetXmlNode("SystemSetting/IsHideSecdName", 0).InnerText != "0";
                GlobalData.IsPwdAndAccount = reader.GetXmlNode("SystemSetting/IsPwdAndAccount", 0).InnerText != "0";
                GlobalData.ShowZiXun = reader.GetXmlNode("SystemSetting/ShowZiXun", 0).InnerText != "0";
            }
            catch (Exception exp)
            {
                UcfContext.LogError(exp.ToString());
            }
            // Published after the try block, even after a caught failure, with whatever entries
            // were collected.
            XmlGrobal.StatusStockList = statusStocs;
        }
		#endregion
    }
}
