// 示例宿主：代替 HSUF 客户端框架，只做宿主的那部分：填好 HsufContext，把插件放进窗口运行
using System;
using System.Windows;
using HSUF.Framework;
using HSUF.Wpf.Core.Sdk;
using UftServer;
using WelneDor.TransManager.View;

namespace UftTransManagerHost
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            //插件按相对路径读取 Config/UftTransopsConfig.xml
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // The context is filled before the view is created.
            HsufContext.CurrOpeartor = new OperatorInfo() { OperatorNo = 8888, OperatorBranch = 8888 };
            // GetAllUftSysNode throws when UftSystems is empty, so this entry is what lets it
            // return a node, numbered 1.
            HsufContext.UftSystems.Add(1, "UFT交易系统");
            HsufContext.ApiHandler = new ApiHandler(new UftBackEnd("UftData.xml").Call);

            var view = new UftTransManagerView();
            // The view's PluginTitle becomes the window title, and Run blocks on this STA thread
            // until the window closes.
            new Application().Run(new Window() { Title = view.PluginTitle, Content = view, Width = 1200, Height = 800 });
        }
    }
}
