/*
 * Wraps the remote functions as work commands that all run on one ApiHandler. Each property getter
 * returns a new WorkCommand whose delegate takes a request, runs it through apiHandle.Execute and
 * returns only the list or single info object from the typed response. Functions 790002, 850040,
 * 790001, 850154 and 850000 pass system_no directly. Functions 790008, 790006, 790009 and 790007
 * instead build a T2ESBMessage from the request's ospf_name, system_no and FunctionNo. system_no
 * is read when a command runs, not when it is fetched, so set it before executing.
 */
using System.Collections.Generic;
using HSUCF.Communication;
using HSUF.Wpf.Core.Sdk;
using HSUF.Wpf.Core.Threading;
using WelneDor.TransManager.Sdk.Model;
using WelneDor.TransManager.Sdk.Request;
using WelneDor.TransManager.Sdk.Response;

namespace WelneDor.TransManager.Sdk.Command
{
    public class CommandManager
    {
        /// <summary>
        /// Shared by every command, so every call made by this manager goes through this one
        /// handler.
        /// </summary>
        private ApiHandler apiHandle;

        /// <summary>
        /// Public, mutable and 0 by default. Each delegate reads it through this at run time, so a
        /// command fetched earlier still picks up a later change.
        /// </summary>
        public int system_no = 0;
        public CommandManager(ApiHandler apiHandle)
        {
            this.apiHandle = apiHandle;
        }

        #region 统一报盘参数表查询(790002)
        public IWorkCommand<Request_790002, List<Info_790002>> Command_790002
        {
            get
            {
                // A fresh WorkCommand is built on every read of the property. Callers that keep
                // one instance reuse it; callers that read the property again get a new one.
                return new WorkCommand<Request_790002, List<Info_790002>>(o =>
                {
                    // The five direct calls all pass the same fixed arguments after the request;
                    // keep them in step if one of them changes.
                    Response_790002 response = apiHandle.Execute<Response_790002>(o, 5000, system_no, -1, -1, -1, -1);
                    return response.infoList_790002;
                });
            }
        }
        #endregion

        #region 节点心跳信息表查询(850040)
        public IWorkCommand<Request_850040, List<Info_850040>> Command_850040
        {
            get
            {
                return new WorkCommand<Request_850040, List<Info_850040>>(o =>
                {
                    Response_850040 response = apiHandle.Execute<Response_850040>(o, 5000, system_no, -1, -1, -1, -1);
                    return response.infoList_850040;
                });
            }
        }
        #endregion

        #region 更新清库日期(790001)
        public IWorkCommand<Request_790001, Info_790001> Command_790001
        {
            get
            {
                return new WorkCommand<Request_790001, Info_790001>(o =>
                {
                    Response_790001 response = apiHandle.Execute<Response_790001>(o, 5000, system_no, -1, -1, -1, -1);
                    return response.info_790001;
                });
            }
        }
        #endregion

        #region 获取配置参数(850154)
        public IWorkCommand<Request_850154, List<Info_850154>> Command_850154
        {
            get
            {
                return new WorkCommand<Request_850154, List<Info_850154>>(o =>
                {
                    Response_850154 response = apiHandle.Execute<Response_850154>(o, 5000, system_no, -1, -1, -1, -1);
                    return response.infoList_850154;
                });
            }
        }
        #endregion

        #region 获取业务配置参数(850000)
        public IWorkCommand<Request_850000, Info_850000> Command_850000
        {
            get
            {
                return new WorkCommand<Request_850000, Info_850000>(o =>
                {
                    Response_850000 response = apiHandle.Execute<Response_850000>(o, 5000, system_no, -1, -1, -1, -1);
                    return response.info_850000;
                });
            }
        }
        #endregion

        #region 报盘清库(790008)
        public IWorkCommand<Request_790008, Info_790008> Command_790008
        {
            get
            {
                return new WorkCommand<Request_790008, Info_790008>(o =>
                {
                    // This overload carries routing in a message object rather than a system_no
                    // argument. OspfName comes from the request's ospf_name, which the request's
                    // InitParams does not pack, so this is the only route that value takes.
                    T2ESBMessage message = new T2ESBMessage();
                    message.OspfName = o.ospf_name;
                    message.SystemNo = this.system_no;
                    message.FunctionID = o.FunctionNo;
                    return apiHandle.Execute<Response_790008>(o, message, 5000, -1, -1, -1, -1, 0).info_790008;
                });
            }
        }
        #endregion

        #region 启动报盘服务(790006)
        public IWorkCommand<Request_790006, Info_790006> Command_790006
        {
            get
            {
                return new WorkCommand<Request_790006, Info_790006>(o =>
                {
                    T2ESBMessage message = new T2ESBMessage();
                    message.OspfName = o.ospf_name;
                    message.SystemNo = this.system_no;
                    message.FunctionID = o.FunctionNo;
                    return apiHandle.Execute<Response_790006>(o, message, 5000, -1, -1, -1, -1, 0).info_790006;
                });
            }
        }
        #endregion

        #region 查询报盘状态(790009)
        public IWorkCommand<Request_790009, Info_790009> Command_790009
        {
            get
            {
                return new WorkCommand<Request_790009, Info_790009>(o =>
                {
                    T2ESBMessage message = new T2ESBMessage();
                    message.OspfName = o.ospf_name;
                    message.SystemNo = this.system_no;
                    message.FunctionID = o.FunctionNo;
                    return apiHandle.Execute<Response_790009>(o, message, 5000, -1, -1, -1, -1, 0).info_790009;
                });
            }
        }
        #endregion

        #region 停止报盘服务(790007)
        public IWorkCommand<Request_790007, List<Info_790007>> Command_790007
        {
            get
            {
                return new WorkCommand<Request_790007, List<Info_790007>>(o =>
                {
                    T2ESBMessage message = new T2ESBMessage();
                    message.OspfName = o.ospf_name;
                    message.SystemNo = this.system_no;
                    message.FunctionID = o.FunctionNo;
                    // Unlike 790006, 790008 and 790009, this reply is returned as a list of
                    // Info_790007 rather than a single object.
                    Response_790007 response = apiHandle.Execute<Response_790007>(o, message, 5000, -1, -1, -1, -1, 0);
                    return response.infoList_790007;
                });
            }
        } 
        #endregion
    }
}
