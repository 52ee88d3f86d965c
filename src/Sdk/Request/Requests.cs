/*
 * Request types that CommandManager sends through ApiHandler. Each implements IRequest for its
 * response type and reports a fixed FunctionNo. In InitParams each adds its parameters to the T2
 * packer by field name and type, with a width for VarChar fields. ToString renders the values as a
 * flat JSON-style string, quoting every value, numbers and chars included. ospf_name, which
 * appears on two of the requests, is never packed by InitParams; CommandManager reads it to route
 * the call instead.
 */
using System;
using System.Linq;
using System.Text;
using HSUCF.Communication;
using HSUF.Wpf.Core.Sdk;
using WelneDor.TransManager.Sdk.Response;
namespace WelneDor.TransManager.Sdk.Request
{
    /// <summary>
    /// Query request for 790002; Command_790002 sends it with system_no and returns the reply's
    /// Info_790002 list.
    /// </summary>
    public class Request_790002 : IRequest<Response_790002>
    {
        #region IRequest<Response_790002> 成员

        public int FunctionNo
        {
            // The constant identifies the remote function. The message-based commands in
            // CommandManager also copy FunctionNo into T2ESBMessage.FunctionID.
            get { return 790002; }
        }

        public void InitParams(IT2Packer packer)
        {
            // trans_name is packed as VarChar with width 60, the same width every request here
            // uses for it.
            packer.AddField("trans_name", T2Type.VarChar, 60, TransName);
            // FunctionId is a separate value from FunctionNo; it travels as the function_id
            // parameter.
            packer.AddField("function_id", T2Type.Int, FunctionId);
        }

        #endregion

        /// <summary>
        /// 重载ToString()方法
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // With TransName "T1" and FunctionId 3 this yields
            // {"TransName":"T1","FunctionId":"3"}. A null TransName leaves the quotes empty,
            // because String.Format prints null as an empty string.
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.Append(String.Format("\"{0}\":\"{1}\"", "TransName", TransName));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "FunctionId", FunctionId));
            sb.Append("}");

            return sb.ToString();
        }


        /// <summary>
        /// 交易名称
        /// </summary>
        public string TransName { get; set; }

        /// <summary>
        /// 查询方案
        /// </summary>
        public int FunctionId { get; set; }

    }

    /// <summary>
    /// Request for 790007; Command_790007 sends it through a T2ESBMessage and returns a list of
    /// Info_790007.
    /// </summary>
    public class Request_790007 : IRequest<Response_790007>
    {
        #region IRequest<Response_790007> 成员

        public int FunctionNo
        {
            get { return 790007; }
        }

        public void InitParams(IT2Packer packer)
        {
            // Only trans_name is packed; ospf_name stays out of the parameters.
            packer.AddField("trans_name", T2Type.VarChar, 60, TransName);
        }
        #endregion

        #region 自定义扩展字段,委托发送器参数传入

        /// <summary>
        /// 交易名称
        /// </summary>
        public string TransName { get; set; }

        /// <summary>
        /// Read by Command_790007 into T2ESBMessage.OspfName; it is neither sent as a parameter nor
        /// shown by ToString.
        /// </summary>
        public string ospf_name { get; set; }

        #endregion

        /// <summary>
        /// 重载ToString()方法
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The output holds TransName only, for example {"TransName":"T1"}.
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.Append(String.Format("\"{0}\":\"{1}\"", "TransName", TransName));
            sb.Append("}");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Request for 790001. Its fields cover every Info_790002 field except operator_no and version,
    /// plus ActionIn and MenuId, which exist only here.
    /// </summary>
    public class Request_790001 : IRequest<Response_790001>
    {
        #region IRequest<Response_790001> 成员

        public int FunctionNo
        {
            get { return 790001; }
        }

        /// <summary>
        /// Packs 22 fields in a fixed order, the same order ToString prints them. Char properties
        /// never assigned are sent as '\0', the char default, and unassigned ints as 0.
        /// </summary>
        public void InitParams(IT2Packer packer)
        {
            packer.AddField("trans_name", T2Type.VarChar, 60, TransName);
            packer.AddField("action_in", T2Type.Int, ActionIn);
            packer.AddField("business_num", T2Type.Int, BusinessNum);
            // Widths differ by field: 4000 for en_business_num, en_confirm_num, en_branch_no and
            // other_config1, 2000 for the other long text fields, and 8 for login_pbu.
            packer.AddField("en_business_num", T2Type.VarChar, 4000, EnBusinessNum);
            packer.AddField("en_confirm_num", T2Type.VarChar, 4000, EnConfirmNum);
            packer.AddField("confirm_num", T2Type.Int, ConfirmNum);
            packer.AddField("order_num", T2Type.Int, OrderNum);
            packer.AddField("pubdata_num", T2Type.Int, PubdataNum);
            packer.AddField("clear_date", T2Type.Int, ClearDate);
            packer.AddField("menu_id", T2Type.Int, MenuId);
            packer.AddField("en_exchange_type", T2Type.VarChar, 2000, EnExchangeType);
            packer.AddField("trans_config", T2Type.VarChar, 2000, TransConfig);
            packer.AddField("report_status", T2Type.Char, ReportStatus);
            packer.AddField("other_config", T2Type.VarChar, 2000, OtherConfig);
            packer.AddField("en_seat_no", T2Type.VarChar, 2000, EnSeatNo);
            packer.AddField("login_pbu", T2Type.VarChar, 8, LoginPbu);
            packer.AddField("en_stock_type", T2Type.VarChar, 2000, EnStockType);
            packer.AddField("en_branch_no", T2Type.VarChar, 4000, EnBranchNo);
            packer.AddField("transplat_type", T2Type.Char, TransplatType);
            packer.AddField("sysnode_id", T2Type.Int, SysnodeId);
            packer.AddField("queue_type", T2Type.Int, QueueType);
            packer.AddField("other_config1", T2Type.VarChar, 4000, OtherConfig1);
        }

        #endregion

        /// <summary>
        /// 重构Request_790001.ToString()方法
        /// </summary>
        public override string ToString()
        {
            // Uses the same 22 fields as InitParams, in PascalCase and the same order, so this
            // string lines up field by field with what was packed.
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.Append(String.Format("\"{0}\":\"{1}\"", "TransName", TransName));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "ActionIn", ActionIn));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "BusinessNum", BusinessNum));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "EnBusinessNum", EnBusinessNum));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "EnConfirmNum", EnConfirmNum));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "ConfirmNum", ConfirmNum));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "OrderNum", OrderNum));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "PubdataNum", PubdataNum));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "ClearDate", ClearDate));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "MenuId", MenuId));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "EnExchangeType", EnExchangeType));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "TransConfig", TransConfig));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "ReportStatus", ReportStatus));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "OtherConfig", OtherConfig));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "EnSeatNo", EnSeatNo));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "LoginPbu", LoginPbu));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "EnStockType", EnStockType));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "EnBranchNo", EnBranchNo));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "TransplatType", TransplatType));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "SysnodeId", SysnodeId));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "QueueType", QueueType));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "OtherConfig1", OtherConfig1));
            sb.Append("}");
            return sb.ToString();
        }

        #region 自定义扩展字段,委托发送器参数传入

        /// <summary>
        /// 交易名称
        /// </summary>
        public string TransName { get; set; }

        /// <summary>
        /// Sent as action_in.
        /// </summary>
        public int ActionIn { get; set; }

        public int BusinessNum { get; set; }

        public string EnBusinessNum { get; set; }

        public string EnConfirmNum { get; set; }


        public int ConfirmNum { get; set; }


        public int OrderNum { get; set; }

        public int PubdataNum { get; set; }

        public int ClearDate { get; set; }

        /// <summary>
        /// Sent as menu_id; like ActionIn, it has no counterpart in Info_790002.
        /// </summary>
        public int MenuId { get; set; }

        public string EnExchangeType { get; set; }

        public string TransConfig { get; set; }

        public char ReportStatus { get; set; }

        public string OtherConfig { get; set; }

        public string EnSeatNo { get; set; }

        public string LoginPbu { get; set; }

        public string EnStockType { get; set; }

        public string EnBranchNo { get; set; }

        public char TransplatType { get; set; }

        public int SysnodeId { get; set; }

        public int QueueType { get; set; }

        public string OtherConfig1 { get; set; }

        #endregion
    }

    /// <summary>
    /// Request for 790006, sent by Command_790006 through a T2ESBMessage.
    /// </summary>
    public class Request_790006 : IRequest<Response_790006>
    {
        #region IRequest<Response_790006> 成员

        public int FunctionNo
        {
            get { return 790006; }
        }

        public void InitParams(IT2Packer packer)
        {
            // Packs five fields. ospf_name is left out; Command_790006 reads it into
            // T2ESBMessage.OspfName instead.
            packer.AddField("branch_no", T2Type.Int, BranchNo);
            packer.AddField("transplat_type", T2Type.Char, TransplatType);
            packer.AddField("status", T2Type.Char, Status);
            packer.AddField("init_date", T2Type.Int, InitDate);
            packer.AddField("trans_name", T2Type.VarChar, 60, TransName);
        }
        #endregion

        #region 自定义扩展字段,委托发送器参数传入
        /// <summary>
        /// 交易名称
        /// </summary>
        public string TransName { get; set; }
        /// <summary>
        /// BranchNo and InitDate have the same types as branch_no and init_date in Info_850000.
        /// </summary>
        public int BranchNo { get; set; }
        public char TransplatType { get; set; }
        /// <summary>
        /// This Status is a char packed as T2Type.Char, unlike the int Status in Info_790009.
        /// </summary>
        public char Status { get; set; }
        public int InitDate { get; set; }

        public string ospf_name { get; set; }

        #endregion

        /// <summary>
        /// 重载ToString()方法
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Prints the five packed fields in packing order. For example, BranchNo 8,
            // TransplatType 'A', Status '1', InitDate 0 and TransName "T1" give
            // {"BranchNo":"8","TransplatType":"A","Status":"1","InitDate":"0","TransName":"T1"}.
            StringBuilder sb = new StringBuilder();
            sb.Append("{");

            sb.Append(String.Format("\"{0}\":\"{1}\"", "BranchNo", BranchNo));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "TransplatType", TransplatType));


            sb.Append(String.Format(",\"{0}\":\"{1}\"", "Status", Status));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "InitDate", InitDate));
            sb.Append(String.Format(",\"{0}\":\"{1}\"", "TransName", TransName));

            sb.Append("}");

            return sb.ToString();
        }
    }

}
