/*
 * A WPF plugin view whose constructor binds a UftTransManagerVM as the view model and sets the
 * plugin title. Its event handlers forward plugin load, unload and node changes to that view
 * model's commands, and color data grid rows by monitoring status. ListScroll is an attached
 * property that makes an ItemsControl scroll to its end whenever its items change. It finds the
 * control's ScrollViewer through WpfTreeHelper.FindChild, a depth-first search of the visual tree.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using HSUCF.WPF.Controls;
using HSUF.Framework.Core.Plugin;
using WelneDor.TransManager.Model;
using WelneDor.TransManager.ViewModel;
namespace WelneDor.TransManager.View
{
    public partial class UftTransManagerView : UfcPluginBase
    {
        public UftTransManagerView()
        {
            this.InitializeComponent();
            // The view model type is set here, and the other handlers cast DataContext back to
            // UftTransManagerVM.
            SetUfcViewModel<UftTransManagerVM>();
            PluginTitle = "报盘运维";
        }
        /// <summary>
        /// 按照状态更改行颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeDataColor(object sender, DataGridRowEventArgs e)
        {
            // If the row's item is not a Trans_Monitor, item is null and reading Status throws;
            // the empty catch leaves that row's color unchanged.
            var item = e.Row.Item as Trans_Monitor;
            var row = e.Row;
            try
            {
                // Example: Status -3 gives red, 3 gives green, and any other value, such as 0 or
                // -1, gives orange.
                if (item.Status == -2 || item.Status == -3)
                {
                    //未监控和监控失败显示红色
                    row.Foreground = Brushes.Red;
                }
                else if (item.Status != 3)
                {
                    //监控未通过显示橙色
                    row.Foreground = Brushes.Orange;
                }
                else
                {
                    //正常状态显示绿色
                    row.Foreground = Brushes.Green;
                }
            }
            catch { }
        }

        /// <summary>
        /// 插件加载时初始化
        /// </summary>
        private void PluginLoaded(object sender, RoutedEventArgs e)
        {
            ((UftTransManagerVM)DataContext).LoadedCommand.Execute(null);
        }

        /// <summary>
        /// 插件关闭时停止监控
        /// </summary>
        private void PluginUnloaded(object sender, RoutedEventArgs e)
        {
            ((UftTransManagerVM)DataContext).CloseCommand.Execute(null);
        }

        /// <summary>
        /// 用户切换UFT系统节点时刷新
        /// </summary>
        private void SystemNodeChanged(object sender, SelectionChangedEventArgs e)
        {
            // The first selection removes nothing, so it does not trigger a refresh; only a switch
            // from one node to another does.
            if (e.RemovedItems.Count > 0 && e.AddedItems.Count > 0)
            {
                ((UftTransManagerVM)DataContext).SystemNodeChangedCommand.Execute(null);
            }
        }
    }

    #region 日志滚动条
    /// <summary>
    /// Turning IsEnabled on in XAML adds a handler to the control's Loaded event, which then hooks
    /// auto-scrolling onto its item collection.
    /// </summary>
    public class ListScroll
    {
        /// <summary>
        /// 开启自动滚动的属性
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled",
                               typeof(bool),
                               typeof(ListScroll),
                               new FrameworkPropertyMetadata(false, OnIsEnabledChanged));

        public static bool GetIsEnabled(ItemsControl d)
        {
            return (bool)d.GetValue(IsEnabledProperty);
        }
        public static void SetIsEnabled(ItemsControl d, bool value)
        {
            d.SetValue(IsEnabledProperty, value);
        }

        /// <summary>
        /// 当开启自动滚动属性时
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The value is read back from the object rather than from e, so it is the value after
            // the change.
            var newvalue = (bool)d.GetValue(IsEnabledProperty);
            var lis = d as ItemsControl;
            if (lis == null) return;
            if (newvalue)
            {
                //集合变化事件只挂一次，再次加载时不重复挂
                var isHooked = false;
                // Loaded can fire again when the control is reloaded; the captured isHooked flag
                // keeps the collection handler from being added a second time.
                lis.Loaded += (ss, ee) =>
                {
                    var scrollviewer = WpfTreeHelper.FindChild<ScrollViewer>(lis);
                    // If the ScrollViewer is not yet in the visual tree, nothing is hooked, and a
                    // later Loaded event tries again.
                    if (scrollviewer != null && !isHooked)
                    {
                        isHooked = true;
                        ((System.Collections.Specialized.INotifyCollectionChanged)lis.Items).CollectionChanged += (sss, eee) =>
                        {
                            // The ScrollViewer found on that first successful Loaded event is
                            // captured and reused for every later collection change.
                            scrollviewer.ScrollToEnd();
                        };
                    }
                };
            }
        }
    }

    public class WpfTreeHelper
    {
        /// <summary>
        /// Searches depth-first: each child is tested, then its whole subtree, before the next
        /// sibling. It returns the first match, or null if none is found.
        /// </summary>
        public static T FindChild<T>(DependencyObject node) where T : DependencyObject
        {
            if (node == null) return null;
            T ret = null;
            var childCount = VisualTreeHelper.GetChildrenCount(node);
            for (int i = 0; i < childCount; i++)
            {
                var item = VisualTreeHelper.GetChild(node, i);
                if (item is T)
                {
                    ret = item as T;
                    break;
                }
                else
                {
                    var ret1 = FindChild<T>(item);
                    if (ret1 == null) continue;
                    else
                    {
                        ret = ret1;
                        break;
                    }
                }
            }
            return ret;
        }
    }
    #endregion
}
