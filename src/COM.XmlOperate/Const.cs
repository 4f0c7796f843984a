namespace COM.XmlOperate
{
    /// <summary>
    /// Every member is a const, so its value is copied into each assembly that reads it at build
    /// time; changing a value here has no effect on those assemblies until they are rebuilt. The
    /// paths are relative and use Windows backslash separators, so they resolve against whatever
    /// base directory the caller combines them with.
    /// </summary>
    public class Const
    {
        /// <summary>
        /// 系统配置文件 路径
        /// </summary>
        public const string SYSTEM_SETTING_PATH = "Config\\user\\UserSettings.xml";

        #region 自选股
        /// <summary>
        /// 自选股配置节点
        /// </summary>
        public const string OPTIONAL_PLATE_NODE = "UserSettings/OptionalPlate";

        #endregion

        #region 连续交易弹框属性
        /// <summary> 系统弹框配置文件path </summary>
        public const string SYSTEM_DISPLAYMAIN_PATH = "Config\\sys\\Dispaly\\DisplayMain.xml";
        /// <summary> 弹框提示节点 </summary>
        public const string MSGBOXSHOW_NODE = "MainDisplay/MessageBoxShow";
        #endregion

        #region 附加信息类型
        /// <summary> 系统设置文件路径 </summary>
        public const string SYS_Info_Path = "Config\\sys\\Resources\\SystemSettings.xml";
        /// <summary> 附加信息类型节点 </summary>
        public const string INFOTYPE_NODE = "SystemSetting/InfoType";
        /// <summary> 状态股票列表 </summary>
        public const string STATUSSTOCKLIST_NODE = "SystemSetting/StatusStockList";
        /// <summary> 是否使用GetTag接口获取买或卖的单个股价格 </summary>
        public const string USE_GetONE_PRICE = "SystemSetting/IsGetOnePrice";

        /// <summary>
        /// XPath matching is case-sensitive, so element names like this one must match the XML text
        /// exactly, letter case included. It shares the SystemSetting root with INFOTYPE_NODE.
        /// </summary>
        public const string CAN_NO_NAME = "SystemSetting/CanNoName";


        /// <summary>
        /// The element is named ShowZiXun even though the constant is not; the string is what gets
        /// matched, not the constant's name.
        /// </summary>
        public const string ZiXUN_NODE = "SystemSetting/ShowZiXun";

        /// <summary>
        /// Shares the SystemSetting root with the other nodes in this region, so it applies only to
        /// a document whose root element is SystemSetting.
        /// </summary>
        public const string Is_Hide_Secd_Name = "SystemSetting/IsHideSecdName";
        /// <summary> 是否使用账号密码登录 </summary>
        public const string Is_PWD_And_Account = "SystemSetting/IsPwdAndAccount";
        #endregion

        #region 连续交易行情配置属性
        /// <summary> 行情配置文件 </summary>
        public const string MARKET_SETTING_PATH = "Config\\sys\\SystemFuncAll\\MarketSetting.xml";

        /// <summary> 行情字段配置 </summary>
        public const string QUOTATFIELD_NODE = "Market/QuotationField";
        /// <summary> 直接主菜单事件配置 </summary>
        public const string MAR_CELL_NODE = "Market/RightMenu/Cell";

        /// <summary> 右键菜单摘牌/查牌标签 </summary>
        public const string MAR_DELIST_NODE = "Market/RightMenu/DelistCell";

        /// <summary> 菜单区头部隐藏配置 </summary>
        public const string MAR_RM_HEADER_NODE = "Market/RightMenu/Header";

        /// <summary> 行情市场菜单配置 </summary>
        public const string MAR_MARMENU_NODE = "Market/MarketMenus";

        /// <summary>
        /// Lives under HSUCF\H5 rather than Config, so it resolves from a different subfolder than
        /// most paths in this class.
        /// </summary>
        public const string MARKET_MIC_PATH = "HSUCF\\H5\\MarketMic.xml";

        /// <summary>
        /// An .ini file, not XML, so the XPath-style node constants here do not apply to it.
        /// </summary>
        public const string H5SERVER_INI_PATH = "HSUCF\\H5\\h5server.ini";

        /// <summary> 价格小数位数转化表 </summary>
        public const string DIC2NO_NODE = "root/DicToNo";

        #endregion

        #region 板块
        /// <summary> 板块地址 </summary>
        public const string BLOCK_PATH = "Config\\user\\block.xml";
        #endregion

        #region 操作设置配置属性
        /// <summary>
        /// 程序启动的系统配置文件
        /// </summary>
        public const string SYSTEMPARAM_PATH = "Config\\user\\UserSettings.xml";

        /// <summary>
        /// 操作设置文件节点
        /// </summary>
        public const string OPERATE_SYSTEM_NODE = "UserSettings/Operatesetting/System";

        /// <summary>
        /// 快捷键设置文件节点
        /// </summary>
        public const string OPERATE_SHORTCUT_NODE = "UserSettings/Operatesetting/ShortcutKeys";

        /// <summary>
        /// 默认的交易设置项--操作设置
        /// </summary>
        public const string OPERATE_ORDRANSACT_NODE = "UserSettings/Operatesetting/Trade/ComSet/TradeSetting";

        /// <summary>
        /// 交易设置文件节点
        /// </summary>
        public const string OPERATE_TRADE = "UserSettings/Operatesetting/Trade/ComSet";

        /// <summary>
        /// 交易快捷键文件节点
        /// </summary>
        public const string OPERATE_TRADEKEY = "UserSettings/Operatesetting/Trade/ShortcutKeySet";

        /// <summary>
        /// Equals OPERATE_TRADEKEY plus "/TradeSetting", written out in full; if either path
        /// changes, the other must be changed to match.
        /// </summary>
        public const string SpotKey = "UserSettings/Operatesetting/Trade/ShortcutKeySet/TradeSetting";

        /// <summary>
        /// Child path of TradeSaveUI, so both must keep the same "UserSettings/TradeUI" prefix.
        /// </summary>
        public const string TradeUI = "UserSettings/TradeUI/ShutKeys";

        /// <summary>
        /// Parent of TradeUI: an element reached through this node contains the ShutKeys element
        /// that TradeUI addresses.
        /// </summary>
        public const string TradeSaveUI = "UserSettings/TradeUI";
        #endregion

        #region 菜单配置属性
        /// <summary>
        /// 系统菜单配置文件路径
        /// </summary>
        public const string SYSTEMMENU_PATH = "Config\\sys\\SystemFuncAll\\SystemMenu.xml";
        #endregion

        #region 报价属性
        /// <summary>
        /// 摘牌配置文件 xml 
        /// </summary>
        public const string DELISTSET_PATH = "Config\\sys\\SystemFuncAll\\DelistSetting.xml";
        /// <summary>
        /// 报价面板第四档
        /// </summary>
        public const string FOURTHPLATE_NODE = "HangDelist/QuotePanel/FourthPlate";

        /// <summary>
        /// 报价面板第五档
        /// </summary>
        public const string FIVETHPLATE_NODE = "HangDelist/QuotePanel/FivePlate";

        /// <summary>
        /// 报价面板第六档
        /// </summary>
        public const string SIXPLATE_NODE = "HangDelist/QuotePanel/SixPlate";

        /// <summary>
        /// 报价面板
        /// </summary>
        public const string QUOTEPANEL_NODE = "HangDelist/QuotePanel";

        /// <summary>
        /// 摘牌文本
        /// </summary>
        public const string STR_PICK = "摘";

        /// <summary>
        /// 查牌文本
        /// </summary>
        public const string STR_CHECK = "查";
        #endregion

        #region K线订阅ANMC请求

        /// <summary>
        /// Names a folder, not a file, and has no trailing separator; callers must add one
        /// themselves or combine it with a file name through Path.Combine.
        /// </summary>
        public const string QUOTATION_DB_PATH = "Config\\sys\\DataBase";

        /// <summary>
        /// 分钟K线级别
        /// </summary>
        public const string CONST_TRENDCHART = "TRENDCHART";

        /// <summary>
        /// K线 - 一分钟
        /// </summary>
        public const string K_ONE_MINUTE = "K_ONE_M";

        /// <summary>
        /// K线 - 五分钟
        /// </summary>
        public const string K_FIVE_MINUTE = "K_FIVE_M";

        /// <summary>
        /// K线 - 十五分钟
        /// </summary>
        public const string K_FIFTEEN_MINUTE = "K_FIF_M";

        /// <summary>
        /// K线 - 三十分钟
        /// </summary>
        public const string K_THIRTY_MINUTE = "K_THR_M";

        /// <summary>
        /// K线 - 六十分钟
        /// </summary>
        public const string K_SIXTY_MINUTE = "K_SIXT_M";

        /// <summary>
        /// K线 - 日
        /// </summary>
        public const string K_DAY = "K_DAY";

        /// <summary>
        /// K线 - 周
        /// </summary>
        public const string K_WEEK = "K_WEEK";

        /// <summary>
        /// K线 - 月
        /// </summary>
        public const string K_MONTH = "K_MONTH";

        /// <summary>
        /// K线 - 年
        /// </summary>
        public const string K_YEAR = "K_YEAR";

        /// <summary>
        /// 权息信息
        /// </summary>
        public const string QT_STOCK_NAME = "QT_STOCK_NAME";

        /// <summary>
        /// 主题跳转K线期权市场
        /// </summary>
        public const string S_MARKET = "S_MARKET";

        /// <summary>
        /// 主题跳转K线期权板块
        /// </summary>
        public const string S_PLATE = "S_PLATE";

        /// <summary>
        /// 主题跳转K线期权股票信息值
        /// </summary>
        public const string S_MARKETINFO = "S_MARKETINFO";

        #endregion

        #region OpenPlugin PluginID
        /// <summary>
        /// 行情插件的PluginID
        /// </summary>
        public const int QUOTATION_PLUGIN_ID = 1000;

        /// <summary>
        /// 交易插件的PluginID
        /// </summary>
        public const int TRADE_PLUGIN_ID = 1001;

        /// <summary>
        /// 自选股插件的PluginID
        /// </summary>
        public const int OPTIONAL_PLUGIN_ID = 1002;

        /// <summary>
        /// 股市分析插件的PluginID
        /// </summary>
        public const int ANALYSE_PLUGIN_ID = 1003;

        /// <summary>
        /// 多分时插件的PluginID
        /// </summary>
        public const int MULTLECODE_PLUGIN_ID = 1004;

        /// <summary>
        /// 多周期插件的PluginID
        /// </summary>
        public const int MULTLEPERIOD_PLUGIN_ID = 1005;
        #endregion

        #region 交易类型

        /// <summary>
        /// 连续交易主界面
        /// </summary>
        public const int CONTINUE_MAIN = 11110;

        /// <summary>
        /// 连续交易卖出界面
        /// </summary>
        public const int CONTINU_SALE = 11111;

        /// <summary>
        /// 连续交易买入界面
        /// </summary>
        public const int CONTINU_SE = 11112;

        /// <summary>
        /// 盘中交易
        /// </summary>
        public const int DIS_CONTINUOUS = 11113;

        /// <summary>
        /// 分时成交界面
        /// </summary>
        public const int TRADE_HANG = 11114;

        /// <summary>
        /// 行情浏览
        /// </summary>
        public const int BROWSE_QUOTE = 11116;
        #endregion

        #region DataGrid 配置路径
        public const string DataGridConfig_Path = "Config\\sys\\DataConfig\\ColumnLayout.xml";
        /// <summary>
        /// Kept in the same DataConfig folder as ColumnLayout.xml; moving one folder means updating
        /// both paths.
        /// </summary>
        public const string T2Config_Path = "Config\\sys\\DataConfig\\Function.xml";
        #endregion
    }
}
