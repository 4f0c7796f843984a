/*
 * Helpers for trade screens: format raw numeric time and date strings, map booleans to WPF
 * visibility, build DataGrid columns from a column layout read through MyColumnLayout, look up
 * configured output parameters for a grid's columns, and read typed values from DataTable rows.
 * The three alignment styles are static and stay null until InitHorAliStyle has run, so that call
 * must come before DisplayDatagrid for text columns to get their alignment. DisplayDatagrid picks
 * a factory method per configured column type, and every text column shares one static converter.
 * The lookup methods all go by a function ID turned into a group name and a grid name.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Linq;
using System.Data;
using HSUCF.WPF.Controls;
using HSUCF.WPF.Core;

namespace COM.XmlOperate
{
    public class FormatterHelper
    {
        /// <summary>
        /// 时间格式化
        /// </summary>
        /// <param name="time">原本返回结果</param>
        /// <returns></returns>
        public static string DealTime(string time)
        {
            // Pads an unseparated numeric time out to HH:mm:ss by its length. A null string throws
            // on Length, and the empty string falls through to the last branch and comes back
            // unchanged.
            if (time.Length>=6)
            {
                // A first digit above 2 cannot start a two-digit hour, so it is read as a
                // one-digit hour: "930000" gives "09:30:00". A non-numeric first character makes
                // Convert.ToDecimal throw.
                if (System.Convert.ToDecimal(time.Substring(0,1))>2)
                {
                    //09:30:00
                    string str1 = "0" + time.Substring(0,1);
                    string str2 = time.Substring(1, 2);
                    string str3 = time.Substring(3, 2);
                    return str1 + ":" + str2 + ":" + str3;
                }
                //15:30:00
                string str11 = time.Substring(0, 2);
                // Two-digit hour: "153000" gives "15:30:00"; any characters after the sixth are
                // dropped.
                string str22 = time.Substring(2, 2);
                string str33 = time.Substring(4, 2);
                return str11 + ":" + str22 + ":" + str33;
            }
            else if (time.Length==5)
            {
                //93000
                string str1 = "0" + time.Substring(0, 1);
                // "93000" gives "09:30:00".
                string str2 = time.Substring(1, 2);
                string str3 = time.Substring(3, 2);
                return str1 + ":" + str2 + ":" + str3;
            }
            else if (time.Length == 4)
            {
                //3000
                string str1 = "00";
                // No hour digits: "3000" gives "00:30:00".
                string str2 = time.Substring(0, 2);
                string str3 = time.Substring(2, 2);
                return str1 + ":" + str2 + ":" + str3;
            }
            else if (time.Length == 3)
            {
                //930
                string str1 = "00";
                // One-digit minute: "930" gives "00:09:30".
                string str2 = "0" + time.Substring(0, 1);
                string str3 = time.Substring(1, 2);
                return str1 + ":" + str2 + ":" + str3;
            }
            else if (time.Length == 2)
            {
                //30
                string str1 = "00";
                string str2 = "00";
                // "30" gives "00:00:30".
                string str3 = time.Substring(0, 2);
                return str1 + ":" + str2 + ":" + str3;
            }
            else if (time.Length == 1)
            {
                //3
                string str1 = "00";
                string str2 = "00";
                // "3" gives "00:00:03".
                string str3 = "0" + time.Substring(0, 1);
                return str1 + ":" + str2 + ":" + str3;
            }
            else
            {
                return time;
            }
        }
        /// <summary>
        /// 日期格式化
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string DealDate(string date)
        {
            // Splits yyyyMMdd into yyyy-MM-dd: "20131006" gives "2013-10-06", and anything after
            // the eighth character is dropped. Shorter strings come back unchanged.
            if (date.Length >= 8)
            {
                //2013-10-06
                string str1 = date.Substring(0, 4);
                string str2 = date.Substring(4, 2);
                string str3 = date.Substring(6, 2);
                return str1 + "-" + str2 + "-" + str3;
            }
            return date;
        }

        public static Visibility Bool2Visibility(bool str)
        {
            // True maps to Visible and false to Collapsed, so a hidden element takes no layout
            // space.
            var result = Visibility.Visible;
            if (!str)
            {
                result = Visibility.Collapsed;
            }
            return result;
        }

        /// <summary>
        /// Cell styles for the three alignments, filled by InitHorAliStyle and shared by every text
        /// column that DisplayDatagrid builds.
        /// </summary>
        private static Style rightCell = null;
        private static Style leftCell = null;
        private static Style centerCell = null;
        /// <summary>
        /// 列表中的字符串转 绑定样式
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        static Style String2Horali(string str)
        {
            // The match is case-sensitive, and any other value, null included, gets the centre
            // style. The result is null if InitHorAliStyle has not run or failed to find that
            // style.
            switch (str)
            {
                case "Left":
                    return leftCell;
                case "Right":
                    return rightCell;
                case "Center":
                    return centerCell;
                default:
                    return centerCell;
            }

        }
        /// <summary>
        ///  初始化单元格对齐样式
        /// </summary>
        public static void InitHorAliStyle()
        {
            // FindResource throws when a key is missing. The exception is logged, and styles
            // assigned before the failing key are kept while the rest stay null.
            try
            {
                leftCell = Application.Current.FindResource("leftTradeCell") as Style;
                rightCell = Application.Current.FindResource("rightTradeCell") as Style;
                centerCell = Application.Current.FindResource("centerTradeCell") as Style; 
            }
            catch (System.Exception ex)
            {
                HSUCF.WPF.Core.UcfContext.LogError(ex.ToString());
            }

        }
        /// <summary>
        ///  根据列布局配置创建列
        /// </summary>
        public static void DisplayDatagrid(ObservableCollection<DataGridColumn> columns, string datagridName, int funcID)
        {
            // Builds columns in the layout's DisplayIndex order and appends them to the caller's
            // collection; existing columns are not cleared. Nothing is added if the group for
            // funcID, the named grid, or its column list is missing.
            MyColumnLayout xmlReader = MyColumnLayout.CreateInstance();
            var group = xmlReader.FindGroupByName(funcID.ToString());
            if (group == null)
            {
                return;
            }
            var mgb = group.FindGridByName(datagridName);
            if (mgb == null || mgb.ColumnList == null)
            {
                return;
            }

            //动态创建新的DataGrid，根据传过来的list对象
            var lst = mgb.ColumnList.OrderBy(t => t.DisplayIndex);
            foreach (var item in lst)
            {
                // Hidden columns are left out completely, not created and then hidden.
                if (!item.Visible)
                {
                    continue;
                }
                DataGridColumn column;
                switch(item.ColumnType)
                {
                    case ColType.TextBlock:
                        column = CreatTextBlockColumn(item);
                        break;
                    case ColType.Button:
                        column = CreatButtonColumn(item);
                        break;
                    case ColType.CheckBox:
                        column = CreatCheckBoxColumn(item);
                        break;
                    case ColType.TextBox:
                        column = CreatTextBoxColumn(item);
                        break;
                    default:
                        // Any column type without its own builder becomes a read-only text column.
                        column = CreatTextBlockColumn(item);
                        break;
                }

                columns.Add(column);
            }
        }

        private static System.Windows.Controls.DataGridColumn CreatCheckBoxColumn(MyGrid.Column item)
        {
            DataTemplate dt = new DataTemplate();

            var bd = new Binding(item.ColName);
            // TwoWay with PropertyChanged writes every tick or untick straight back to the bound
            // row.
            bd.Mode = BindingMode.TwoWay;
            bd.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            FrameworkElementFactory frameE = new FrameworkElementFactory(typeof(HsCheckBox));
            // The HsCheckBox is built through a FrameworkElementFactory because
            // DataTemplate.VisualTree needs a factory, not a live control.
            frameE.SetValue(ToggleButton.IsCheckedProperty, bd);
            dt.VisualTree = frameE;

            var column = new DataGridTemplateColumn
            {
                Width = item.Width,
                CanUserSort = false,
                CellTemplate = dt
            };
            return column;
        }

        private static System.Windows.Controls.DataGridColumn CreatTextBoxColumn(MyGrid.Column item)
        {
            DataTemplate dt = new DataTemplate();

            var bd = new Binding(item.ColName);
            bd.Mode = BindingMode.TwoWay;
            // LostFocus pushes the edited text to the source only when the box loses focus, not on
            // every keystroke.
            bd.UpdateSourceTrigger = UpdateSourceTrigger.LostFocus;

            FrameworkElementFactory frameE = new FrameworkElementFactory(typeof(HsTextBox));
            frameE.SetValue(TextBox.TextProperty, bd);
            dt.VisualTree = frameE;

            var column = new DataGridTemplateColumn
            {
                Width = item.Width,
                Header = item.HeaderText,
                CanUserSort = false,
                CellTemplate = dt
            };
            return column;
        }

        private static System.Windows.Controls.DataGridColumn CreatButtonColumn(MyGrid.Column item)
        {
            DataTemplate dt = new DataTemplate();

            var bd = new Binding(item.ColName);
            // OneWay: the button only shows the bound value as its content and never writes back.
            bd.Mode = BindingMode.OneWay;
            bd.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            FrameworkElementFactory frameE = new FrameworkElementFactory(typeof(HsButton));
            frameE.SetValue(HsButton.ContentProperty, bd);
            // The button gets the same width as its column.
            frameE.SetValue(HsButton.WidthProperty, item.Width);

            dt.VisualTree = frameE;

            var column = new DataGridTemplateColumn
            {
                Width = item.Width,
                Header = item.HeaderText,
                CanUserSort = false,
                CellTemplate = dt
            };
            return column;
        }

        /// <summary>
        /// 静态字段，如果在构造函数中创建，则每一个datagrid列均会有一个converter 定义，浪费内存，故定义为静态，仅用一个。
        /// </summary>
        private static IValueConverter cvtTrade = new XmlOperate.KeyValueCvt.String2TradeValue();

        private static DataGridColumn CreatTextBlockColumn(MyGrid.Column item)
        {
            // Gives a read-only bound text column with the configured width, header, alignment
            // style, sort option and display format.
            DataGridTextColumn column = new System.Windows.Controls.DataGridTextColumn();
            column.Width = item.Width;
            column.Header = item.HeaderText;

            //  对齐方式
            column.CellStyle = String2Horali(item.Halignment);

            //  排序
            if (!item.CanSort)
            {
                // Sorting is only switched off here. When CanSort is true the DataGrid default
                // applies.
                column.CanUserSort = false;
            }

            //数据绑定
            var binding = new Binding(item.ColName);
            // Any CoverterPara other than the empty string, null included, attaches the shared
            // converter, with that value as its parameter.
            if (item.CoverterPara != string.Empty)
            {
                binding.Converter = cvtTrade;
                binding.ConverterParameter = item.CoverterPara;
            }
            binding.Mode = BindingMode.OneWay;
            // StringFormat is applied to the value after conversion.
            binding.StringFormat = item.DisplayFormat;
            column.Binding = binding;
            return column;
        }

        /// <summary>
        /// 获取对应的输出参数
        /// </summary>
        /// <param name="funcID"></param>
        /// <param name="attr"></param>
        /// <returns></returns>
        public static string GetT2OutPara(int funcID,string attr,string datagridName)
        {
            // Returns the ColValue of the column named attr. The funcID is first mapped through
            // T2FuncPara.GetT2FunctionID, unlike in GetGrid. The result is null when the group,
            // the grid or the column is missing.
            string str = null;
            MyColumnLayout reader = MyColumnLayout.CreateInstance();
            var t2FuncID = T2FuncPara.GetT2FunctionID(funcID);
            var grid = reader.FindGroupByName(t2FuncID.ToString())?.FindGridByName(datagridName);
            var colum = grid?.ColumnList.FirstOrDefault(t => t.ColName == attr);
            if (colum != null)
            {
                str = colum.ColValue;
            }
            return str;
        }

        public static MyGrid GetGrid(int funcID, string datagridName)
        {
            // Looks up the group named by funcID as given, with no mapping, and returns null if
            // the group or grid is missing.
            MyColumnLayout reader = MyColumnLayout.CreateInstance();
            var grid = reader.FindGroupByName(funcID.ToString())?.FindGridByName(datagridName);
            return grid;
        }
        /// <summary>
        ///  获取对应的输出参数
        /// </summary>
        /// <param name="targetGrid"></param>
        /// <param name="attrName"></param>
        /// <returns></returns>
        public static string GetT2OutPara(MyGrid targetGrid, string attrName)
        {
            // Returns null for a null attrName or an unknown column name. targetGrid itself must
            // not be null.
            string str = null;
            if (attrName != null)
            {
                var colum = targetGrid.ColumnList.FirstOrDefault(t => t.ColName == attrName);
                if (colum != null)
                {
                    str = colum.ColValue;
                }
            }
            return str;
        }

        public static System.Collections.Generic.Dictionary<string, string> GetT2OutParaDic(int funcID, string datagridName, System.Collections.Generic.IEnumerable<string> listAttr)
        {
            // Gives one entry per requested name, with an empty string for names missing from the
            // grid or when the grid itself is missing. A name repeated in listAttr makes
            // Dictionary.Add throw ArgumentException.
            System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
            MyGrid grid = GetGrid(funcID, datagridName);
            foreach (var item in listAttr)
            {
                var colum = grid?.ColumnList.FirstOrDefault(t => t.ColName == item);
                if (colum != null)
                {
                    dic.Add(item, colum.ColValue);
                }
                else
                {
                    dic.Add(item, string.Empty);
                }
            }
            return dic;
        }



        public static System.Collections.Generic.List<string> GetDataName(int funcID, string datagridName)
        {
            // Header texts of the visible columns, in the grid's stored order rather than
            // DisplayIndex order. The list is empty when the grid is missing.
            System.Collections.Generic.List<string> dic = new System.Collections.Generic.List<string>();

            MyGrid grid = GetGrid(funcID, datagridName);
            if (grid == null)
            {
                return dic;
            }
            //获取所有列，转换成导出用列信息
            foreach (var colum in grid.ColumnList)
            {
                if (colum.Visible == false)
                    continue;
                dic.Add(colum.HeaderText);
            }
            return dic;
        }
        /// <summary>
        /// 获取string类型的多语言列值
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="row"></param>
        /// <param name="colName"></param>
        /// <returns></returns>
        public static string GetColStringValue(DataTable dt, DataRow row, string colName)
        {
            string str = string.Empty;
            // An empty or missing column name gives an empty string. A DBNull cell also converts
            // to an empty string.
            if (colName != string.Empty && dt.Columns.Contains(colName))
            {
                str = row[colName].ToString();
            }
            return str;
        }
        /// <summary>
        /// 获取decimal的值，用于计算，
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="row"></param>
        /// <param name="colName"></param>
        /// <returns></returns>
        public static decimal GetColDecimalValue(DataTable dt, DataRow row, string colName)
        {
            // A missing column, or text that does not parse, both give 0, because TryParse sets
            // its out value to 0 when it fails.
            decimal value = default(decimal);
            if (dt.Columns.Contains(colName))
            {
                decimal.TryParse(row[colName].ToString(), out value);
            }
            return value;
        }
        /// <summary>
        /// 获取int 类型的值，用于计算，
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="row"></param>
        /// <param name="colName"></param>
        /// <returns>0代表未获取到列值</returns>
        public static int GetColIntValue(DataTable dt, DataRow row, string colName, int defaultValue = 1, bool isUseDefault = true)
        {
            // A missing column, text that does not parse and a real 0 all give 0 here. With
            // isUseDefault set, that 0 is replaced by defaultValue, so "abc" and "0" both give 1
            // by default.
            int value = 0;
            if (dt.Columns.Contains(colName))
            {
                int.TryParse(row[colName].ToString(), out value);
            }
            if (value == 0 && isUseDefault)
            {
                value = defaultValue;
            }
            return value;
        }
    }
}
