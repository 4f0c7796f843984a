/*
 * Holds one trade keyboard shortcut entry as plain settable properties: a numeric ID, a name, a
 * function string and the WPF Key bound to it.
 */
namespace COM.XmlOperate
{
    using System.Windows.Input;

    /// <summary>
    /// 交易键盘快捷键设置 
    /// </summary>
    public class TradeKUiKeyModel
    {
        public int ID
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Func
        {
            get;
            set;
        }

        public Key FuncKey
        {
            get;
            set;
        }

        public TradeKUiKeyModel()
        { }
    }
}
