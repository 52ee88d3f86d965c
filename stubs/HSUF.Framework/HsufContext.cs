// 替身：恒生宿主框架的上下文 HSUF.Framework.HsufContext（厂商框架不可得），由宿主程序填入，只含本插件调用的成员
using System;
using System.Collections.Generic;
using HSUF.Wpf.Core.Sdk;

namespace HSUF.Framework
{
    /// <summary>
    /// 宿主登录后的上下文
    /// </summary>
    public static class HsufContext
    {
        static HsufContext()
        {
            UftSystems = new SortedDictionary<int, string>();
        }

        /// <summary>
        /// 网络通信处理类
        /// </summary>
        public static ApiHandler ApiHandler { get; set; }

        /// <summary>
        /// 当前登录操作员
        /// </summary>
        public static OperatorInfo CurrOpeartor { get; set; }

        /// <summary>
        /// 宿主服务的UFT系统节点：系统号和名称
        /// </summary>
        public static SortedDictionary<int, string> UftSystems { get; private set; }
    }

    /// <summary>
    /// 操作员
    /// </summary>
    public class OperatorInfo
    {
        public int OperatorNo { get; set; }

        public int OperatorBranch { get; set; }
    }

    /// <summary>
    /// 框架异常
    /// </summary>
    public class HsException : Exception
    {
        public HsException(string message) : base(message)
        {
        }
    }
}
