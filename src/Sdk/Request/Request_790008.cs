using System;
using System.Text;
using HSUF.Wpf.Core.Sdk;

namespace WelneDor.TransManager.Sdk.Request
{
    public class Request_790008 : IRequest<Response.Response_790008>
    {
        public string TblWtqr { get; set; }
        public string Cj { get; set; }
        public int InitDate { get; set; }
        public string TblCj { get; set; }
        public int QueueType { get; set; }
        public string Wt { get; set; }
        public string Pwd { get; set; }
        public string ExchangeType { get; set; }
        public string TblPub { get; set; }
        public string TblJgflag { get; set; }
        public string UserName { get; set; }
        public string TradeDll { get; set; }
        public string TransName { get; set; }
        public string Wtqr { get; set; }
        public string DataSource { get; set; }
        public string Hq { get; set; }
        public string TblWt { get; set; }
        public char TransplatType { get; set; }
        public string ClearTime { get; set; }
        public string ospf_name { get; set; }

        public Int32 FunctionNo { get { return 790008; } }

        public void InitParams(HSUCF.Communication.IT2Packer packer)
        {
            packer.AddField("tbl_wtqr", (sbyte)83, 255, TblWtqr);
			packer.AddField("cj", (sbyte)83, 255, Cj);
			packer.AddField("init_date", (sbyte)73, InitDate);
			packer.AddField("tbl_cj", (sbyte)83, 255, TblCj);
			packer.AddField("queue_type", (sbyte)73, QueueType);
			packer.AddField("wt", (sbyte)83, 255, Wt);
			packer.AddField("pwd", (sbyte)83, 255, Pwd);
			packer.AddField("exchange_type", (sbyte)83, 4, ExchangeType);
			packer.AddField("tbl_pub", (sbyte)83, 255, TblPub);
			packer.AddField("tbl_jgflag", (sbyte)83, 255, TblJgflag);
			packer.AddField("user_name", (sbyte)83, 64, UserName);
			packer.AddField("trade_dll", (sbyte)83, 255, TradeDll);
			packer.AddField("trans_name", (sbyte)83, 60, TransName);
			packer.AddField("wtqr", (sbyte)83, 255, Wtqr);
			packer.AddField("data_source", (sbyte)83, 255, DataSource);
			packer.AddField("hq", (sbyte)83, 255, Hq);
			packer.AddField("tbl_wt", (sbyte)83, 255, TblWt);
			packer.AddField("transplat_type", (sbyte)67, TransplatType);
			packer.AddField("clear_time", (sbyte)83, 255, ClearTime);
        }

        public override string ToString()
        {
            StringBuilder json = new StringBuilder();
            json.Append("{");
            json.Append("\"TblWtqr\":\"" + this.TblWtqr + "\"");
			json.Append(",\"Cj\":\"" + this.Cj + "\"");
			json.Append(",\"InitDate\":\"" + this.InitDate + "\"");
			json.Append(",\"TblCj\":\"" + this.TblCj + "\"");
			json.Append(",\"QueueType\":\"" + this.QueueType + "\"");
			json.Append(",\"Wt\":\"" + this.Wt + "\"");
			json.Append(",\"Pwd\":\"" + this.Pwd + "\"");
			json.Append(",\"ExchangeType\":\"" + this.ExchangeType + "\"");
			json.Append(",\"TblPub\":\"" + this.TblPub + "\"");
			json.Append(",\"TblJgflag\":\"" + this.TblJgflag + "\"");
			json.Append(",\"UserName\":\"" + this.UserName + "\"");
			json.Append(",\"TradeDll\":\"" + this.TradeDll + "\"");
			json.Append(",\"TransName\":\"" + this.TransName + "\"");
			json.Append(",\"Wtqr\":\"" + this.Wtqr + "\"");
			json.Append(",\"DataSource\":\"" + this.DataSource + "\"");
			json.Append(",\"Hq\":\"" + this.Hq + "\"");
			json.Append(",\"TblWt\":\"" + this.TblWt + "\"");
			json.Append(",\"TransplatType\":\"" + this.TransplatType + "\"");
			json.Append(",\"ClearTime\":\"" + this.ClearTime + "\"");
            json.Append("}");
            return json.ToString();
        }
    }
}
