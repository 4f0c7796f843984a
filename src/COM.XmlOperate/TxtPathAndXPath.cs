namespace COM.XmlOperate
{
    /// <summary>
    /// These are const fields, so their values are compiled into every assembly that uses them.
    /// Changing a value takes effect in another assembly only after that assembly is rebuilt. The
    /// values, not the constant names, are the keys, and several differ from their names:
    /// strT2LoginSuccess is "LoginSuccess", strT2GetTradeAccountFail is "NoAccount", strStop is
    /// "BtnStop" and strPDF is "PDGContract". Some pairs share a value, such as strTradeCode and
    /// strZhaiDanCode, both "Code", and strTradeName and strZhaiDanName, both "Name". Editing one
    /// of a pair therefore splits what was one key into two. pathSpotSale and pathMain are relative
    /// paths with backslash separators under a folder spelled "Dispaly", and the files on disk must
    /// sit under that exact name. The xpath constants are slash-separated element paths, each
    /// ending in a Display element.
    /// </summary>
    public class TxtPathAndXPath
    {
        /// <summary>
        /// 行情配置
        /// </summary>
        #region MarketConfig
		//个股
        public const string pathSpotSale = @"Config\sys\Dispaly\DisplayTrade.xml";
		//大盘
		public const string pathMain = @"Config\sys\Dispaly\DisplayMain.xml";
		/// <summary>
        /// 登录界面配置
        /// </summary>
        public const string xpathLogin = "MainDisplay/LoginWnd/Display";
        /// <summary>
        /// 暂时无用路径
        /// </summary>
        public const string xpathCommuniSet = "MainDisplay/CommuniSet/Display";
        /// <summary>
        /// 交易界面常规信息路径
        /// </summary>
        public const string xpathTradeInfo = "Trade/Info/Display";
        /// <summary>
        /// 设置列表
        /// </summary>
        public const string xpathColSet = "MainDisplay/MarketUc/ColSet/Display";
        /// <summary>
        /// 分析图形菜单
        /// </summary>
        public const string xpathAnalyseMenu = "MainDisplay/MarketUc/AnalyseMenu/Display";
        /// <summary>
        /// 分时基础配置和中间按钮
        /// </summary>
        public const string xpathTimeLineBase = "MainDisplay/MarketUc/TimeLine/Base/Display";
        /// <summary>
        /// 分时浮动详情面板
        /// </summary>
        public const string xpathTimeInfoPanel = "MainDisplay/MarketUc/TimeLine/InfoPanel/Display";
        /// <summary>
        /// 分时日分时跳转
        /// </summary>
        public const string xpathDateTimeType = "MainDisplay/MarketUc/TimeLine/Base/DateType/Display";
        /// <summary>
        /// 分时单复日图
        /// </summary>
        public const string xpathMulteType = "MainDisplay/MarketUc/TimeLine/Base/MulteType/Display";
        /// <summary>
        /// 分时导出分时表头
        /// </summary>
        public const string xpathFenshiExcelTitle = "MainDisplay/MarketUc/TimeLine/Base/ExcelFenshiTitle/Display";
        /// <summary>
        /// 分时导出分笔表头
        /// </summary>
        public const string xpathFenbiExcelTitle = "MainDisplay/MarketUc/TimeLine/Base/ExcelFenbiTitle/Display";
        /// <summary>
        /// K线基础配置和中间按钮
        /// </summary>
        public const string xpathKLineBase = "MainDisplay/MarketUc/KLine/Base/Display";
        /// <summary>
        /// K线周期
        /// </summary>
        public const string xpathKLinePeriod = "MainDisplay/MarketUc/KLine/Base/KLinePeriod/Display";
        /// <summary>
        /// K线拷贝图片
        /// </summary>
        public const string xpathKLinePic = "MainDisplay/MarketUc/KLine/Base/KLinePic/Display";
        /// <summary>
        /// K线导出excel
        /// </summary>
        public const string xpathKLineOutExcel = "MainDisplay/MarketUc/KLine/Base/KLineOutExcel/Display";
        /// <summary>
        /// K线浮动详情面板
        /// </summary>
        public const string xpathKLineInfoPanel = "MainDisplay/MarketUc/KLine/InfoPanel/Display";
        /// <summary>
        /// 基本资料
        /// </summary>
        public const string xpathBaseInfo = "MainDisplay/MarketUc/BaseInfo/Display";
        /// <summary>
        /// 价量分布
        /// </summary>
        public const string xpathPriceStep = "MainDisplay/MarketUc/PriceStep/Display";
        /// <summary>
        /// 多周期行情分析面板
        /// </summary>
        public const string xpathMultePeriod = "MainDisplay/MarketUc/MultePeriodPic/Display";
        /// <summary>
        /// 五档买盘
        /// </summary>
        public const string xpathFiveBuy = "MainDisplay/MarketUc/H5Connect/FiveBuy/Display";
        /// <summary>
        /// 五档卖盘
        /// </summary>
        public const string xpathFiveSell = "MainDisplay/MarketUc/H5Connect/FiveSell/Display";
        /// <summary>
        /// 撤买盘
        /// </summary>
        public const string xpathDelistFiveSell = "MainDisplay/MarketUc/H5Connect/DelistFiveSell/Display";
        /// <summary>
        /// 撤卖盘
        /// </summary>
        public const string xpathDelistFiveBuy = "MainDisplay/MarketUc/H5Connect/DelistFiveBuy/Display";
        /// <summary>
        /// 自选买卖标志
        /// </summary>
        public const string xpathBuySellFlag = "MainDisplay/MarketUc/H5Connect/BuyAndSell/Display";
        /// <summary>
        /// 代码名称百分比
        /// </summary>
        public const string xpathMarketCodeName = "MainDisplay/MarketUc/H5Connect/MarketCodeName/Display";
        /// <summary>
        /// 行情时间状态
        /// </summary>
        public const string xpathMarketState = "MainDisplay/MarketUc/H5Connect/MarketState/Display";
        /// <summary>
        /// 指数个股切换
        /// </summary>
        public const string xpathIndexstock = "MainDisplay/MarketUc/QuotePanel/IndexStock/Display";

        #endregion
        /// <summary>
        /// 交易配置
        /// </summary>
        #region TradeConfig
        /// <summary>
        /// 交易主界面
        /// </summary>
        public const string xpathTradeMain = "Trade/SpotSale/Main/Display";
        /// <summary>
        /// 买入页面
        /// </summary>
        public const string xpathBuy = "Trade/SpotSale/Buy/Display";
        /// <summary>
        /// 融资页面
        /// </summary>
        public const string xpathFinance = "Trade/SpotSale/Finance/Display";
        /// <summary>
        /// 卖出页面
        /// </summary>
        public const string xpathSell = "Trade/SpotSale/Sell/Display";
        /// <summary>
        /// 提货页面
        /// </summary>
        public const string xpathApply = "Trade/SpotSale/Apply/Display";
        /// <summary>
        /// 撤单页面
        /// </summary>
        public const string xpathCancel = "Trade/SpotSale/Cancel/Display";
        /// <summary>
        /// 撤单申请页面
        /// </summary>
        public const string xpathCancelApply = "Trade/SpotSale/CancelApply/Display";
        /// <summary>
        /// 仓单转让页面
        /// </summary>
        public const string xpathDelivery = "Trade/SpotSale/Delivery/Display";
        /// <summary>
        /// 配号页面
        /// </summary>
        public const string xpathRation = "Trade/SpotSale/Ration/Display";
        /// <summary>
        /// 历史成交查询
        /// </summary>
        public const string xpathHistoryDealQuery = "Trade/SpotSale/HistoryDealQuery/Display";
        /// <summary>
        /// 中签结果
        /// </summary>
        public const string xpathMatchQuery = "Trade/SpotSale/MatchQuery/Display";
        /// <summary>
        /// 摇号结果
        /// </summary>
        public const string xpathLuckQuery = "Trade/SpotSale/LuckQuery/Display";
        /// <summary>
        /// 货权转让查询
        /// </summary>
        public const string xpathDeliveryQuery = "Trade/SpotSale/DeliveryQuery/Display";
        #endregion
        #region CommonTip
        /// <summary>
        /// 正在连接到服务器
        /// </summary>
        public const string strT2Connecting = "T2Connecting";
        /// <summary>
        /// 提示已经连接
        /// </summary>
        public const string strT2Connected = "T2Connected";
        /// <summary>
        /// 连接服务器失败
        /// </summary>
        public const string strT2ConnectFail = "T2ConnectFail";
        /// <summary>
        /// 连接断开
        /// </summary>
        public const string strT2Disconnect = "T2Disconnect";
        /// <summary>
        /// 账号不能为空
        /// </summary>
        public const string strInfoEmptyAccount = "InfoEmptyAccount";
        /// <summary>
        /// 密码不能为空
        /// </summary>
        public const string strInfoEmptyPwd = "InfoEmptyPwd";
        /// <summary>
        /// 验证码不能为空
        /// </summary>
        public const string strInfoEmptyCaptche = "InfoEmptyCaptche";
        /// <summary>
        /// 验证码不正确
        /// </summary>
        public const string strInfoErrorCaptche = "InfoErrorCaptche";
        /// <summary>
        /// 改账号已经登录，是否顶号
        /// </summary>
        public const string strInfoAccountLogined = "InfoAccountLogined";
        /// <summary>
        /// 正在验证账密
        /// </summary>
        public const string strInfoCheckAccount = "InfoCheckAccount";
        /// <summary>
        /// 获取菜单失败
        /// </summary>
        public const string strInfoGetMenuFail = "InfoGetMenuFail";
        /// <summary>
        /// 退出登录
        /// </summary>
        public const string strInfoExitLogin = "InfoExitLogin";
        /// <summary>
        /// 登录成功
        /// </summary>
        public const string strT2LoginSuccess = "LoginSuccess";
        /// <summary>
        /// 用户名或密码错误
        /// </summary>
        public const string strT2LoginFail = "LoginFail";
        /// <summary>
        /// 获取账号失败
        /// </summary>
        public const string strT2GetTradeAccountFail = "NoAccount";
        /// <summary>
        /// 获取账号成功
        /// </summary>
        public const string strT2GetTradeAccountSuccess = "GetAccount";
        /// <summary>
        /// 不能删除最后一条
        /// </summary>
        public const string strNotRemoveLast = "NotRemoveLast";
        /// <summary>
        /// Ip格式不正确
        /// </summary>
        public const string strIPNotCorrect = "IPNotCorrect";
        /// <summary>
        /// 端口格式不正确
        /// </summary>
        public const string strPointNotCorrect = "PointNotCorrect";
        /// <summary>
        /// 已经连接
        /// </summary>
        public const string strConnected = "Connected";
        /// <summary>
        /// 测速结果
        /// </summary>
        public const string strSpeedResult = "SpeedResult";
        /// <summary>
        /// 是否重启
        /// </summary>
        public const string strRestart = "Restart";
        /// <summary>
        /// 添加成功
        /// </summary>
        public const string strAdded = "Added";
        /// <summary>
        /// 添加失败
        /// </summary>
        public const string strAddFail = "AddFail";
        /// <summary>
        /// 请输入名称
        /// </summary>
        public const string strInputName = "InputName";
        /// <summary>
        /// 删除成功
        /// </summary>
        public const string strRemoveOk = "RemoveOk";
        /// <summary>
        /// 删除失败
        /// </summary>
        public const string strRemoveFail = "RemoveFail";
        /// <summary>
        /// 服务器列表中不存在
        /// </summary>
        public const string strServerNotExist = "ServerNotExist";
        /// <summary>
        /// 操作超时
        /// </summary>
        public const string strTimeout = "Timeout";
        /// <summary>
        /// 已经存在文件
        /// </summary>
        public const string strSameFile = "SameFile";
        /// <summary>
        /// 导出成功
        /// </summary>
        public const string strExportOk = "ExportOk";
        #endregion
        #region updateConfig
        /// <summary>
        /// 交割
        /// </summary>
        public const string PageDeliver = "Deliver";
        /// <summary>
        /// 买入
        /// </summary>
        public const string PageBuy = "Buy";
        /// <summary>
        /// 卖出
        /// </summary>
        public const string PageSell = "Sell";
        /// <summary>
        /// 提货申请
        /// </summary>
        public const string PageApply = "Apply";
        /// <summary>
        /// 主界面
        /// </summary>
        public const string PageMain = "Main";
        /// <summary>
        /// 改单
        /// </summary>
        public const string PageChangeOrder = "ChangeOrder";
        /// <summary>
        /// 普通查询
        /// </summary>
        public const string PageSpanQueryBase = "SpanQueryBase";
        /// <summary>
        /// 融资界面
        /// </summary>
        public const string PageFinance = "Finance";
        /// <summary>
        /// 再询价
        /// </summary>
        public const string PageEntrustBase = "EntrustBase";
        /// <summary>
        /// 提示界面
        /// </summary>
        public const string TipBase = "TipBase";
        /// <summary>
        /// 批量买入界面
        /// </summary>
        public const string PageBatchBuy = "BatchBuy";
        /// <summary>
        /// 再询价
        /// </summary>
        public const string PagePreBuy = "PreBuy";
        /// <summary>
        /// 批量卖出页面
        /// </summary>
        public const string PageBatchSell = "BatchSell";
        /// <summary>
        /// 撤单申请
        /// </summary>
        public const string PageCancelApply = "CancelApply";
        /// <summary>
        /// 撤单
        /// </summary>
        public const string PageCancelOrder = "CancelOrder";
        /// <summary>
        /// 再询价
        /// </summary>
        public const string PagePreSell = "PreSell";
        /// <summary>
        /// 配售申购
        /// </summary>
        public const string PageRation = "Ration";
        #endregion
        /// <summary>
        /// 交易界面统一词汇
        /// </summary>
        #region 统一词汇
        /// <summary>
        /// 刷新
        /// </summary>
        public const string strTradeRefresh = "Refresh";
        /// <summary>
        /// 交易方向
        /// </summary>
        public const string strWay = "Way";
        /// <summary>
        /// 委托代码
        /// </summary>
        public const string strTradeCode = "Code";
        /// <summary>
        /// 商品名称
        /// </summary>
        public const string strTradeName = "Name";
        /// <summary>
        /// 交易账号
        /// </summary>
        public const string strTradeAccount = "Account";
        /// <summary>
        /// 委托价格
        /// </summary>
        public const string strTradePrice = "Price";
        /// <summary>
        /// 可用余额
        /// </summary>
        public const string strTradeCanUseBalance = "CanUseBalance";
        /// <summary>
        /// 委托总量
        /// </summary>
        public const string strTradeAmount = "Amount";
        /// <summary>
        ///  可用数量
        /// </summary>
        public const string strTradeCanEntrustAmount = "CanEntrustAmount";
        /// <summary>
        /// 按钮库存
        /// </summary>
        public const string strTradeBtnAmountAll = "BtnAmountAll";
        /// <summary>
        /// 按钮2倍
        /// </summary>
        public const string strTradeBtnAmount2 = "BtnAmount2";
        /// <summary>
        /// 按钮5倍
        /// </summary>
        public const string strTradeBtnAmount3 = "BtnAmount3";
        /// <summary>
        /// 按钮1000
        /// </summary>
        public const string strTradeBtnAmount4 = "BtnAmount4";
        /// <summary>
        /// 按钮委托
        /// </summary>
        public const string strTradeBtnSubmit = "BtnSubmit";
        /// <summary>
        /// 计价单位
        /// </summary>
        public const string strTradeUnit = "Unit";
        /// <summary>
        /// 交收日期
        /// </summary>
        public const string strTradeDate = "Date";
        /// <summary>
        /// 按钮重输
        /// </summary>
        public const string strTradeBtnReset = "BtnReset";
        /// <summary>
        /// 申请号
        /// </summary>
        public const string strTradeNo = "No";
        /// <summary>
        /// 冷静期状态
        /// </summary>
        public const string strTradeCondition = "Condition";
        /// <summary>
        /// 开始日期
        /// </summary>
        public const string strTradeStartDate = "StartDate";
        /// <summary>
        /// 结束日期
        /// </summary>
        public const string strTradeEndDate = "EndDate";
        /// <summary>
        /// 按钮查询
        /// </summary>
        public const string strTradeBtnQuery = "BtnQuery";
        /// <summary>
        /// 退出登录
        /// </summary>
        public const string strStop = "BtnStop";
        /// <summary>
        /// 清空页面
        /// </summary>
        public const string strClear = "BtnClear";
        /// <summary>
        /// 集合竞价步骤确认字段
        /// </summary>
        public const string strGather = "Gather";
        /// <summary>
        /// 撤竞价确认
        /// </summary>
        public const string strCancelGather = "CancelGather";
        /// <summary>
        /// 集合竞价交收日查询-按代码
        /// </summary>
        public const string strGatherCode = "GatherCodeOp";
        /// <summary>
        /// 集合竞价交收日查询-按日期
        /// </summary>
        public const string strGatherCodeDate = "GatherDateOpCode";
        /// <summary>
        /// 提货合同
        /// </summary>
        public const string strPDF = "PDGContract";
        /// <summary>
        /// 委托成功
        /// </summary>
        public const string strEntrustOK = "EntrustOK";
        /// <summary>
        /// 委托失败
        /// </summary>
        public const string strEntrustFail = "EntrustFail";
        /// <summary>
        /// 委托确认
        /// </summary>
        public const string strConfirmEntrust = "ConfirmEntrust";
        /// <summary>
        /// 融资价格不正确
        /// </summary>
        public const string strFinancePrice = "FinancePriceNotRight";
        #endregion
        /// <summary>
        /// 错误提示
        /// </summary>
        #region 错误代码
        /// <summary>
        /// 代码不存在
        /// </summary>
        public const string strTradeCodeNotExist = "CodeNotExist";
        /// <summary>
        /// 代码没输入
        /// </summary>
        public const string strTradeCodeNotInput = "CodeNotInput";
        /// <summary>
        /// 商品名称不正确
        /// </summary>
        public const string strTradeNameNotExist = "NameNotExist";
        /// <summary>
        /// 账号不存在
        /// </summary>
        public const string strAccountNotExist = "AccountNotExist";
        /// <summary>
        /// 价格不存在
        /// </summary>
        public const string strPriceNotExist = "PriceNotExist";
        /// <summary>
        /// 价格小于零
        /// </summary>
        public const string strPriceLT0 = "PriceLT0";
        /// <summary>
        /// 涨跌停不存在
        /// </summary>
        public const string strUpDownPriceNull = "UpDownPriceNull";
        /// <summary>
        /// 超出涨跌停范围
        /// </summary>
        public const string strUpDownPriceNotRight = "UpDownPriceNotRight";
        /// <summary>
        /// 卖一档价格
        /// </summary>
        public const string strPriceGTSell1 = "PriceGTSell1";
        /// <summary>
        /// 低于买一档价格
        /// </summary>
        public const string strPriceLTBuy1 = "PriceLTBuy1";
        /// <summary>
        /// 数量不存在
        /// </summary>
        public const string strAmountNotExist = "AmountNotExist";
        /// <summary>
        /// 数量不正确
        /// </summary>
        public const string strAmountNotLegal = "AmountNotLegal";
        /// <summary>
        /// 数量小于零
        /// </summary>
        public const string strAmountLT0 = "AmountLT0";
        /// <summary>
        /// 不是最小单位整数倍
        /// </summary>
        public const string strAmountNotTimes = "AmountNotTimes";
        /// <summary>
        /// 申请数量不正确
        /// </summary>
        public const string strApplyAmountNotLegal = "ApplyAmountNotLegal";
        /// <summary>
        /// 数量大于最大量
        /// </summary>
        public const string strAmountGTMax = "AmountGTMax";
        /// <summary>
        /// 数量小于最小量
        /// </summary>
        public const string strAmountLTMin = "AmountLTMin";
        /// <summary>
        /// 存在多条记录
        /// </summary>
        public const string strZhaiDan = "ZhaiDan";
        /// <summary>
        /// 代码
        /// </summary>
        public const string strZhaiDanCode = "Code";
        /// <summary>
        /// 名字
        /// </summary>
        public const string strZhaiDanName = "Name";
        /// <summary>
        /// 挂单量
        /// </summary>
        public const string strZhaiDanGuaAmount = "GuaAmount";
        /// <summary>
        /// 可摘单量
        /// </summary>
        public const string strZhaiDanZhaiAmount = "ZhaiAmount";
        /// <summary>
        /// 交收日期为空
        /// </summary>
        public const string strTradeDateNull = "DateNull";
        /// <summary>
        /// 大于当前日期
        /// </summary>
        public const string strTradeDateMoreToday = "DateMoreToday";
        /// <summary>
        /// 交割成功
        /// </summary>
        public const string strDeliveryOk = "DeliverySuccess";
        /// <summary>
        /// 交割失败
        /// </summary>
        public const string strDeliveryFail = "DeliveryFail";
        /// <summary>
        /// 提货申请成功
        /// </summary>
        public const string strApplyOk = "ApplyOk";
        /// <summary>
        /// 提货申请失败
        /// </summary>
        public const string strApplyFail = "ApplyFail";
        /// <summary>
        /// 购买成功
        /// </summary>
        public const string strBuyOk = "BuyOk";
        /// <summary>
        /// 购买失败
        /// </summary>
        public const string strBuyFail = "BuyFail";
        /// <summary>
        /// 融资成功
        /// </summary>
        public const string strFinanceOk = "FinanceOk";
        /// <summary>
        /// 融资失败
        /// </summary>
        public const string strFinanceFail = "FinanceFail";
        /// <summary>
        /// 撤单申请成功
        /// </summary>
        public const string strKillApplyOk = "KillApplyOk";
        /// <summary>
        /// 撤单申请失败
        /// </summary>
        public const string strKillApplyFail = "KillApplyFail";
        /// <summary>
        /// 撤单成功
        /// </summary>
        public const string strKillOk = "KillOk";
        /// <summary>
        /// 撤单失败
        /// </summary>
        public const string strKillFail = "KillFail";
        /// <summary>
        /// 申请成功
        /// </summary>
        public const string strRationOk = "RationOk";
        /// <summary>
        /// 申请失败
        /// </summary>
        public const string strRationFail = "RationFail";
        /// <summary>
        /// 申报号为空
        /// </summary>
        public const string strRationNoNotSelect = "RationNoNotSelect";
        /// <summary>
        /// 还融
        /// </summary>
        public const string strFinanceReturn = "FinanceReturn";
        /// <summary>
        /// 转让
        /// </summary>
        public const string strDeliveryReturn = "DeliveryReturn";
        /// <summary>
        /// 委托
        /// </summary>
        public const string strEntrustReturn = "EntrustReturn";
        /// <summary>
        /// 提货申请
        /// </summary>
        public const string strApplyReturn = "ApplyReturn";
        /// <summary>
        /// 配售申购
        /// </summary>
        public const string strRationReturn = "RationReturn";
        /// <summary>
        /// 撤单申请
        /// </summary>
        public const string strKillApplyReturn = "KillApplyReturn";


        #endregion
    }
}
