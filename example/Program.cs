/*
 * Copies four sample XML files, encrypted, to the paths the library reads its configuration from,
 * then reads each one back through its reader and prints what it found: T2 function parameters,
 * visible grid columns, texts for the SpotSale business type, and one grid's column layout. The
 * working directory is set first, and every Install runs before any read, because the readers load
 * these files by relative path.
 */
using System;
using System.IO;
using HSUCF.Tools;

namespace COM.XmlOperate.Example
{
    internal static class Program
    {
        private static void Main()
        {
            // The library reads the client's config relative to the working directory, as the client runs in its own folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Install("Function.xml", Const.T2Config_Path);
            Install("UserSettings.xml", Const.SYSTEM_SETTING_PATH);
            Install("DisplayAllTrade.xml", @"Config\sys\Dispaly\DisplayAllTrade.xml");
            Install("ColumnLayout.xml", Const.DataGridConfig_Path);

            T2FuncPara.ReadT2Para(Const.T2Config_Path);
            Console.WriteLine("T2 function Login = " + T2FuncPara.Login + ", parameters: " + string.Join(", ", T2FuncPara.GetT2Para(T2FuncPara.Login)));

            DatagridColHelper datagrids = new DatagridColHelper();
            datagrids.ReadConfigXml(new HSXmlReader { Document = DESCryptoService.GetDocument(Const.SYSTEM_SETTING_PATH) });
            Console.WriteLine("Visible columns of Trade/dgHold: " + string.Join(", ", datagrids.LstGroup[0].GetDatagrid("dgHold").GetVisibleColumns()));

            XMLForTxtHelper.ReadTradeContent();
            XMLCacheList texts = new XMLCacheList(enumBizType.SpotSale);
            Console.WriteLine("SpotSale texts: SubmitOrder = " + texts.SubmitOrder + ", CancelOrder = " + texts.CancelOrder + ", SelectAll = " + texts.SelectAll);

            // FindGroupByName and FindGridByName return null when no name matches, so a layout
            // with no "330300" group or no "dgHold" grid throws NullReferenceException on this
            // line or the loop below.
            MyGrid grid = MyColumnLayout.CreateInstance().FindGroupByName("330300").FindGridByName("dgHold");
            foreach (MyGrid.Column column in grid.ColumnList)
            {
                Console.WriteLine("Column layout: " + column.ColName + " \"" + column.HeaderText + "\" " + column.ColumnType + ", width " + column.Width + ", visible " + column.Visible);
            }
        }

        /// <summary>
        /// Writes an input file encrypted where the library reads it, as the client's installer does.
        /// </summary>
        private static void Install(string input, string target)
        {
            // Config paths use backslashes; switching them to '/' gives a separator the path APIs
            // accept on each platform.
            string file = target.Replace('\\', '/');
            // CreateDirectory builds any missing parent folders and does nothing if they already
            // exist, so running the example again does not fail.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // The source file is read from the Input folder under the working directory Main set,
            // and its whole text is encoded with DESCryptoService.Encode before it is written.
            File.WriteAllText(file, DESCryptoService.Encode(File.ReadAllText(Path.Combine("Input", input))));
        }
    }
}
