using System;
using System.Text;
using HSUF.Wpf.Core.Sdk;

namespace WelneDor.TransManager.Sdk.Request
{
    public class Request_850040 : IRequest<Response.Response_850040>
    {
        public string ProgramName { get; set; }
        public string ExchangeType { get; set; }
        public string TransName { get; set; }
        public char ReportStatus { get; set; }
        public char ArbStatus { get; set; }
        public string BrotherNodeName { get; set; }
        public int LastHeartbeatTime { get; set; }
        public int LastArbTime { get; set; }
        public int TimeOut { get; set; }

        public Int32 FunctionNo { get { return 850040; } }

        public void InitParams(HSUCF.Communication.IT2Packer packer)
        {
            packer.AddField("program_name", (sbyte)83, 64, ProgramName);
			packer.AddField("exchange_type", (sbyte)83, 4, ExchangeType);
			packer.AddField("trans_name", (sbyte)83, 60, TransName);
			packer.AddField("report_status", (sbyte)67, ReportStatus);
			packer.AddField("arb_status", (sbyte)67, ArbStatus);
			packer.AddField("brother_node_name", (sbyte)83, 255, BrotherNodeName);
			packer.AddField("last_heartbeat_time", (sbyte)73, LastHeartbeatTime);
			packer.AddField("last_arb_time", (sbyte)73, LastArbTime);
			packer.AddField("time_out", (sbyte)73, TimeOut);
        }

        public override string ToString()
        {
            StringBuilder json = new StringBuilder();
            json.Append("{");
            json.Append("\"ProgramName\":\"" + this.ProgramName + "\"");
			json.Append(",\"ExchangeType\":\"" + this.ExchangeType + "\"");
			json.Append(",\"TransName\":\"" + this.TransName + "\"");
			json.Append(",\"ReportStatus\":\"" + this.ReportStatus + "\"");
			json.Append(",\"ArbStatus\":\"" + this.ArbStatus + "\"");
			json.Append(",\"BrotherNodeName\":\"" + this.BrotherNodeName + "\"");
			json.Append(",\"LastHeartbeatTime\":\"" + this.LastHeartbeatTime + "\"");
			json.Append(",\"LastArbTime\":\"" + this.LastArbTime + "\"");
			json.Append(",\"TimeOut\":\"" + this.TimeOut + "\"");
            json.Append("}");
            return json.ToString();
        }
    }
}
