// 替身：恒生客户端框架 HSUCF.WPF.Controls 的控件（厂商框架不可得），只含本插件调用的成员
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace HSUCF.WPF.Controls
{
    /// <summary>
    /// 树控件：节点模板中的勾选框勾选、取消时，节点数据加入、移出 CheckedItems（展开箭头不算）
    /// </summary>
    public class HsTreeView : TreeView
    {
        public static readonly DependencyProperty CheckedItemsProperty =
            DependencyProperty.Register("CheckedItems", typeof(IList), typeof(HsTreeView));

        public HsTreeView()
        {
            AddHandler(ToggleButton.CheckedEvent, new RoutedEventHandler(ItemChecked));
            AddHandler(ToggleButton.UncheckedEvent, new RoutedEventHandler(ItemUnchecked));
        }

        /// <summary>
        /// 勾选的节点数据
        /// </summary>
        public IList CheckedItems
        {
            get { return (IList)GetValue(CheckedItemsProperty); }
            set { SetValue(CheckedItemsProperty, value); }
        }

        //只算节点模板中的勾选框，不算展开箭头
        private void ItemChecked(object sender, RoutedEventArgs e)
        {
            var checkBox = e.OriginalSource as CheckBox;
            if (CheckedItems != null && checkBox != null && !CheckedItems.Contains(checkBox.DataContext))
            {
                CheckedItems.Add(checkBox.DataContext);
            }
        }

        private void ItemUnchecked(object sender, RoutedEventArgs e)
        {
            var checkBox = e.OriginalSource as CheckBox;
            if (CheckedItems != null && checkBox != null)
            {
                CheckedItems.Remove(checkBox.DataContext);
            }
        }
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
