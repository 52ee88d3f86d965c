/*
 * Describes one call to service function 790008, whose reply is read by Response_790008.
 * InitParams writes the properties into the outgoing T2 packer as named fields, and ToString
 * renders the same values as a flat JSON-style object. Callers fill the properties first, and both
 * methods only read them.
 */
using System;
using System.Text;
using HSUCF.Communication;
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

        /// <summary>
        /// Fixed function number that the sending side routes this request on. It matches the
        /// number in the class name and in the response type.
        /// </summary>
        public Int32 FunctionNo { get { return 790008; } }

        /// <summary>
        /// Adds nineteen fields in a fixed order. Text fields carry a maximum length: 255 for most,
        /// 4 for exchange_type, 64 for user_name and 60 for trans_name. The integers go as Int with
        /// no length, and transplat_type goes as a single Char.
        /// </summary>
        public void InitParams(HSUCF.Communication.IT2Packer packer)
        {
            packer.AddField("tbl_wtqr", T2Type.VarChar, 255, TblWtqr);
			packer.AddField("cj", T2Type.VarChar, 255, Cj);
			// init_date and queue_type are the only integer fields; when left unset they go out as
			// 0.
			packer.AddField("init_date", T2Type.Int, InitDate);
			packer.AddField("tbl_cj", T2Type.VarChar, 255, TblCj);
			packer.AddField("queue_type", T2Type.Int, QueueType);
			packer.AddField("wt", T2Type.VarChar, 255, Wt);
			packer.AddField("pwd", T2Type.VarChar, 255, Pwd);
			packer.AddField("exchange_type", T2Type.VarChar, 4, ExchangeType);
			packer.AddField("tbl_pub", T2Type.VarChar, 255, TblPub);
			packer.AddField("tbl_jgflag", T2Type.VarChar, 255, TblJgflag);
			packer.AddField("user_name", T2Type.VarChar, 64, UserName);
			packer.AddField("trade_dll", T2Type.VarChar, 255, TradeDll);
			packer.AddField("trans_name", T2Type.VarChar, 60, TransName);
			packer.AddField("wtqr", T2Type.VarChar, 255, Wtqr);
			packer.AddField("data_source", T2Type.VarChar, 255, DataSource);
			packer.AddField("hq", T2Type.VarChar, 255, Hq);
			packer.AddField("tbl_wt", T2Type.VarChar, 255, TblWt);
			packer.AddField("transplat_type", T2Type.Char, TransplatType);
			packer.AddField("clear_time", T2Type.VarChar, 255, ClearTime);
        }

        /// <summary>
        /// Every value, numbers and the char included, is wrapped in quotes, so QueueType 3 appears
        /// as "QueueType":"3". A null string property concatenates as empty, which leaves an empty
        /// pair of quotes.
        /// </summary>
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
