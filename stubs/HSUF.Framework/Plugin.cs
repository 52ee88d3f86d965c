// 替身：恒生宿主框架的插件基类 HSUF.Framework.Core.Plugin（厂商框架不可得），只含本插件调用的成员
using System.Windows;
using System.Windows.Controls;
using HSUCF.WPF.Core;

namespace HSUF.Framework.Core.Plugin
{
    /// <summary>
    /// 插件界面基类
    /// </summary>
    public class UfcPluginBase : UserControl
    {
        /// <summary>
        /// 插件标题
        /// </summary>
        public string PluginTitle { get; set; }

        /// <summary>
        /// 创建视图模型，作为界面的数据上下文
        /// </summary>
        protected void SetUfcViewModel<T>() where T : UfcViewModel, new()
        {
            var viewModel = new T();
            viewModel.CurrentPlugin = this;
            DataContext = viewModel;
        }

        /// <summary>
        /// 关闭承载插件的窗口
        /// </summary>
        public void Close()
        {
            var window = Window.GetWindow(this);
            if (window != null)
            {
                window.Close();
            }
        }
    }

    /// <summary>
    /// 插件视图模型基类
    /// </summary>
    public class UfcViewModel : ViewModelBase
    {
        /// <summary>
        /// 当前插件界面
        /// </summary>
        public UfcPluginBase CurrentPlugin { get; set; }
    }
}
