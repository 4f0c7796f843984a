/*
 * Holds application-wide configuration in public static fields and runs the startup loading that
 * fills them. InitialXml calls SpotSaleXmlHelper.GetHangMenus, then a fixed series of readers on
 * one XMLOperate instance, and finally takes the H5_Server list from H5SdkConfigManager.
 * InitBlockXml separately prepares and reads the user block file. Fields with an initializer start
 * as empty collections; the rest stay null or default until some loader assigns them.
 */
using System;
using System.Collections.Generic;
using COM.Model;
using System.Collections.ObjectModel;
using HSUCF.WPF.Core;
using System.Windows.Input;
using Hundsun.Service.H5Sdk;

namespace COM.XmlOperate
{
    public static class XmlGrobal
    {
        public static Dictionary<string, string> GB_RightMenuCell;
        public static Dictionary<string, string> GB_DelistRightMenuCell;
        public static Dictionary<string, string> GB_OptionalMenuCell;
        public static List<string> GB_RightMenuHeader;
        public static DatagridColHelper HqDatagridHelper = new DatagridColHelper();
        public static Dictionary<string, string> GB_MarketMenus;
        public static Dictionary<string, string> GB_OptionExcelFile;
        public static Dictionary<string, string> GB_MarQuotField;
        public static Dictionary<string, List<StockXMLIn>> GB_OptionalPlate;
        public static List<StockColumns> User_StockColumn;       // 通用行情数据列，表头.
        public static Dictionary<string, string> GB_MessageBoxDic;
        public static Dictionary<string, string> OperateSystem;
        public static List<ShortcutKeySet> ShortcutKeySets;//快捷键设置
        public static Dictionary<string, Dictionary<string, bool>> OrdRansact;
        public static Dictionary<string, Dictionary<string, Key>> TradeKey;//快捷键设置
        public static Dictionary<string, List<TradeKUiKeyModel>> TradeUI;//快捷键设置
        public static ObservableCollection<MenuInfo> SystemMenuList = new ObservableCollection<MenuInfo>();
        public static Dictionary<string, List<HangConfig>> HangPlateList = new Dictionary<string, List<HangConfig>>();
        public static List<MarketBelong> marketBelongList;//存储市场关联的corpid

        public static List<Tuple<string, BlockInfo>> GB_BlockDic = new List<Tuple<string, BlockInfo>>();
        public static List<MenuInfo> GB_menuInfoList;
        public static Dictionary<string, int> H5_Mic;
        /// <summary>
        /// 不再显示欢迎页
        /// </summary>
        public static bool NeverShowWelcome;

        public static int IsT2LisenceFromLocal = 0;

        public static string InfoType;

        public static Dictionary<string, string> StatusStockList;
        /// <summary>
        /// Starts as an empty list, so reads before InitialXml finishes see no servers rather than
        /// null; it keeps that list if InitialXml fails before its last step.
        /// </summary>
        public static List<H5Session> H5_Server = new List<H5Session>();

        public static bool H5InitSuccess;

        /// <summary>
        /// Each step runs only if the ones before it returned normally: the first exception skips
        /// every remaining step and is logged, not rethrown. The numbered InitialXml markers
        /// written through LogError after the steps show in the log how far loading got.
        /// </summary>
        public static void InitialXml()
        {
            try
            {
                SpotSaleXmlHelper.GetHangMenus();
                UcfContext.LogError("InitialXml1");
                XMLOperate xmlRead = new XMLOperate();
                xmlRead.ReadMarketSetting();
                UcfContext.LogError("InitialXml2");
                xmlRead.ReadSystemSetting();
                UcfContext.LogError("InitialXml3");
                xmlRead.ReadSysTemParam();

                UcfContext.LogError("InitialXml4");

                xmlRead.LoadDic2No();
                

                xmlRead.GetNeverShowWelcome();
                UcfContext.LogError("InitialXml5");
                xmlRead.GetInfoType();
                UcfContext.LogError("InitialXml6");

                xmlRead.GetStatusStockList();
                UcfContext.LogError("InitialXml7");

                xmlRead.GetOptionExcelFileDic();
                UcfContext.LogError("InitialXml8");
                xmlRead.ReadDelistSettingXml();
                UcfContext.LogError("InitialXml9");
                // Assigned by replacement, not merged, so the initial empty list is discarded once
                // this call returns.
                H5_Server = H5SdkConfigManager.GetH5Server();
                UcfContext.LogError("InitialXml10");
            }
            catch (Exception ex)
            {
                UcfContext.LogError("InitialXml.err = " + ex.ToString());
            }
        }

        /// <summary>
        /// 初始化设置block.xml文件
        /// </summary>
        public static void InitBlockXml()
        {
            try
            {
                XMLOperate xmlRead = new XMLOperate();
                xmlRead.GetBlockXML();

                // ReadBlock runs only when the file exists after GetBlockXML; otherwise the method
                // ends without reading.
                if (System.IO.File.Exists("Config\\user\\block.xml"))
                {
                    xmlRead.ReadBlock();
                }
            }
            catch (Exception ex)
            {
                // Failures from either call are logged and swallowed, so callers cannot tell
                // whether block data loaded.
                UcfContext.LogError("InitBlockXml.err" + ex.ToString());
            }
        }
    }
}
