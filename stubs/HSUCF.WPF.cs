// Stand-in for HSUCF.WPF.Core and HSUCF.WPF.Controls, part of Hundsun's HSUCF UI framework (not to be had here): only the members this library calls.
using System;
using System.Windows.Controls;

namespace HSUCF.WPF.Core
{
    public static class UcfContext
    {
        /// <summary>
        /// 错误日志写到标准错误
        /// </summary>
        public static void LogError(string message)
        {
            Console.Error.WriteLine(message);
        }
    }
}

namespace HSUCF.WPF.Controls
{
    public class HsCheckBox : CheckBox
    {
    }

    public class HsTextBox : TextBox
    {
    }

    public class HsButton : Button
    {
    }
}
