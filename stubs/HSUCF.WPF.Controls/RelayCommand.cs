// 替身：恒生客户端框架 HSUCF.WPF.Core.RelayCommand（厂商框架不可得），只含本插件调用的成员
using System;
using System.Windows.Input;

namespace HSUCF.WPF.Core
{
    /// <summary>
    /// 执行一个动作的命令
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action execute;

        public RelayCommand(Action execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute();
        }
    }
}
