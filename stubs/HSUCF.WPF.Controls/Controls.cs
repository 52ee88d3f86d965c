// 替身：恒生客户端框架 HSUCF.WPF.Controls 的控件（厂商框架不可得），只含本插件调用的成员
using System.Windows;
using System.Windows.Controls;

namespace HSUCF.WPF.Controls
{
    /// <summary>
    /// 树控件
    /// </summary>
    public class HsTreeView : TreeView
    {
    }

    /// <summary>
    /// 表格控件
    /// </summary>
    public class HsDataGrid : DataGrid
    {
    }

    /// <summary>
    /// 消息框，交给WPF的MessageBox
    /// </summary>
    public static class HsMessageBox
    {
        public static MessageBoxResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
        {
            return MessageBox.Show(text, caption, button, icon, defaultResult);
        }
    }
}
