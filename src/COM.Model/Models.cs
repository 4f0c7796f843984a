/*
 * Plain data classes for market blocks and their members, watch-list stocks, shortcut keys,
 * quote-panel level settings and market-to-menu entries; they hold values only and have no
 * behavior.
 */
using System.Collections.Generic;

namespace COM.Model
{
    /// <summary>
    /// 板块
    /// </summary>
    public class BlockInfo
    {
        public string Name { get; set; }
        public string Pcode { get; set; }
        public string Code { get; set; }
        public string Market { get; set; }
        public int Level { get; set; }
        /// <summary>
        /// MemChildren starts as null while Children starts as an empty list, so code that adds
        /// members must create MemChildren first.
        /// </summary>
        public List<BlockMber> MemChildren { get; set; }
        /// <summary>
        /// Children holds more BlockInfo objects, so blocks nest into a tree, and each node starts
        /// with its own empty list.
        /// </summary>
        public List<BlockInfo> Children { get; set; } = new List<BlockInfo>();
    }

    /// <summary>
    /// 板块成员
    /// </summary>
    public class BlockMber
    {
        public string code { get; set; }
        public string marketCode { get; set; }
        public string typeCode { get; set; }
    }

    /// <summary>
    /// 自选股配置中的股票
    /// </summary>
    public class StockXMLIn
    {
        public string ProdCode { get; set; }
        public string HqTypeCode { get; set; }
    }

    /// <summary>
    /// 股票
    /// </summary>
    public class Stock
    {
        public string ProdCode { get; set; }
        public string HqTypeCode { get; set; }
    }

    /// <summary>
    /// 快捷键设置
    /// </summary>
    public class ShortcutKeySet
    {
        public string FuncName { get; set; }
        public string ShortcutKeyName { get; set; }
    }

    /// <summary>
    /// 报价面板档位配置
    /// </summary>
    public class HangConfig
    {
        public string Name { get; set; }
        public string Content { get; set; }
        public int Order { get; set; }
        public bool Visible { get; set; }
    }

    /// <summary>
    /// 市场所属菜单
    /// </summary>
    public class MarketBelong
    {
        public string Name { get; set; }
        public string MarketCode { get; set; }
        public int MenuID { get; set; }
    }
}
