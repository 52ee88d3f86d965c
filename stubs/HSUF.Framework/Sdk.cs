// 替身：恒生宿主框架的接口调用 HSUF.Wpf.Core.Sdk（厂商框架不可得）：把请求打包交给构造时给的后台，只含本插件调用的成员
using System;
using System.Collections.Generic;
using HSUCF.Communication;

namespace HSUF.Wpf.Core.Sdk
{
    /// <summary>
    /// 请求
    /// </summary>
    public interface IRequest<TResponse> where TResponse : IResponse
    {
        int FunctionNo { get; }

        void InitParams(IT2Packer packer);
    }

    /// <summary>
    /// 应答
    /// </summary>
    public interface IResponse
    {
        void Parser(IT2UnPacker unpacker);

        void Parser(object info);
    }

    /// <summary>
    /// 网络通信处理类
    /// </summary>
    public class ApiHandler
    {
        /// <summary>
        /// 后台：功能号、系统号、ESB路由、请求字段，返回应答行；后台报错时抛出带错误信息的异常
        /// </summary>
        private readonly Func<int, int, string, IDictionary<string, object>, IList<IDictionary<string, object>>> backEnd;

        public ApiHandler(Func<int, int, string, IDictionary<string, object>, IList<IDictionary<string, object>>> backEnd)
        {
            this.backEnd = backEnd;
        }

        /// <summary>
        /// 按系统号调用功能
        /// </summary>
        public TResponse Execute<TResponse>(IRequest<TResponse> request, int timeout, int systemNo, int reserved1, int reserved2, int reserved3, int reserved4) where TResponse : IResponse, new()
        {
            return Call(request, request.FunctionNo, systemNo, "");
        }

        /// <summary>
        /// 经ESB路由调用功能
        /// </summary>
        public TResponse Execute<TResponse>(IRequest<TResponse> request, T2ESBMessage message, int timeout, int reserved1, int reserved2, int reserved3, int reserved4, int reserved5) where TResponse : IResponse, new()
        {
            return Call(request, message.FunctionID, message.SystemNo, message.OspfName ?? "");
        }

        private TResponse Call<TResponse>(IRequest<TResponse> request, int functionNo, int systemNo, string ospfName) where TResponse : IResponse, new()
        {
            var packer = new T2Packer();
            request.InitParams(packer);
            var rows = backEnd(functionNo, systemNo, ospfName, packer.Fields);
            var response = new TResponse();
            response.Parser(new T2UnPacker(rows));
            return response;
        }
    }
}
