namespace COM.XmlOperate
{
    /// <summary>
    /// 业务类型, 与 DisplayAllTrade.xml 中 Trades/Trade/@Name 对应
    /// </summary>
    public enum enumBizType
    {
        /// <summary> 现货交易 </summary>
        SpotSale
    }

    /// <summary>
    /// 列表列的控件类型
    /// </summary>
    public enum ColType
    {
        TextBlock,
        Button,
        CheckBox,
        TextBox
    }
}
