// 替身：恒生宿主框架的工作命令 HSUF.Wpf.Core.Threading（厂商框架不可得），只含本插件调用的成员
using System;

namespace HSUF.Wpf.Core.Threading
{
    /// <summary>
    /// 工作结果
    /// </summary>
    public interface IWorkResult<TOut>
    {
        bool IsError { get; }

        string ErrorMessage { get; }

        TOut Result { get; }
    }

    /// <summary>
    /// 工作命令
    /// </summary>
    public interface IWorkCommand<TIn, TOut>
    {
        IWorkResult<TOut> ExecuteSync(TIn request);

        void ExecuteSync(TIn request, Action<IWorkResult<TOut>> callback);
    }

    /// <summary>
    /// 执行一个函数的工作命令，异常转为错误结果
    /// </summary>
    public class WorkCommand<TIn, TOut> : IWorkCommand<TIn, TOut>
    {
        private readonly Func<TIn, TOut> work;

        public WorkCommand(Func<TIn, TOut> work)
        {
            this.work = work;
        }

        public IWorkResult<TOut> ExecuteSync(TIn request)
        {
            try
            {
                return new WorkResult { Result = work(request) };
            }
            catch (Exception e)
            {
                return new WorkResult { IsError = true, ErrorMessage = e.Message };
            }
        }

        public void ExecuteSync(TIn request, Action<IWorkResult<TOut>> callback)
        {
            callback(ExecuteSync(request));
        }

        private class WorkResult : IWorkResult<TOut>
        {
            public bool IsError { get; set; }

            public string ErrorMessage { get; set; }

            public TOut Result { get; set; }
        }
    }
}
