/*
 * Holds one preset order as plain values: stock code and name, trading account, an int quantity, a
 * decimal price and the IsNoName flag, with no logic of its own.
 */
namespace COM.Model.TradeModel
{
    /// <summary>
    /// 预埋单
    /// </summary>
    public class HangPreBuyModel
    {
        public bool IsNoName { get; set; }
        public string StockCode { get; set; }
        public string StockName { get; set; }
        public string TradeAccount { get; set; }
        public string JqNoInfo { get; set; }
        public string JqNumInfo { get; set; }
        public string MarkOrTransfer { get; set; }
        public int OrderAmount { get; set; }
        public decimal OrderPrice { get; set; }
    }
}
