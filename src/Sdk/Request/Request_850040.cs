/*
 * Request for function 850040 carrying a program name, exchange type, transaction name, two
 * single-character statuses, a peer node name and three integer times. InitParams packs them into
 * the T2 packer in declaration order. ToString mirrors them as a JSON-style object with every
 * value quoted.
 */
using System;
using System.Text;
using HSUCF.Communication;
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

        /// <summary>
        /// Text fields carry length limits of 64, 4, 60 and 255. The two status chars go as Char,
        /// and the three time values go as Int with no length.
        /// </summary>
        public void InitParams(HSUCF.Communication.IT2Packer packer)
        {
            packer.AddField("program_name", T2Type.VarChar, 64, ProgramName);
			packer.AddField("exchange_type", T2Type.VarChar, 4, ExchangeType);
			packer.AddField("trans_name", T2Type.VarChar, 60, TransName);
			packer.AddField("report_status", T2Type.Char, ReportStatus);
			packer.AddField("arb_status", T2Type.Char, ArbStatus);
			packer.AddField("brother_node_name", T2Type.VarChar, 255, BrotherNodeName);
			packer.AddField("last_heartbeat_time", T2Type.Int, LastHeartbeatTime);
			packer.AddField("last_arb_time", T2Type.Int, LastArbTime);
			packer.AddField("time_out", T2Type.Int, TimeOut);
        }

        /// <summary>
        /// A char property left at its default is appended as the NUL character between the quotes,
        /// not as an empty string. An unset integer such as LastHeartbeatTime appears as "0".
        /// </summary>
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
