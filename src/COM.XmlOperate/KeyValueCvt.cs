/*
 * String2Bool turns text into a bool without throwing, and String2TradeValue is a one-way WPF
 * binding converter that looks the bound value up in the term dictionary named by
 * ConverterParameter.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace COM.XmlOperate.KeyValueCvt
{
    public static class String2Value
    {
        /// <summary>
        /// "True"/"False" 转 bool, 其他值为 false
        /// </summary>
        public static bool String2Bool(string str)
        {
            bool value;
            // TryParse ignores case and surrounding whitespace, and it leaves value false for null
            // or unparsable input, so its own return value is not needed.
            bool.TryParse(str, out value);
            return value;
        }
    }

    /// <summary>
    /// 列表值转交易术语, ConverterParameter 为术语字典名
    /// </summary>
    public class String2TradeValue : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert.ToString turns a null parameter or value into an empty string before the
            // lookup, so the lookup never receives null.
            return TradeKeyValues.GetDictionValue(System.Convert.ToString(parameter), System.Convert.ToString(value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only source-to-target bindings work; a two-way binding that pushes a value back
            // throws here.
            throw new NotSupportedException();
        }
    }
}
