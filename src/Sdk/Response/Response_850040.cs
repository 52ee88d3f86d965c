/*
 * Turns unpacker result rows into Info_850040 records collected in a public list, either by
 * reading named fields row by row or by adopting a list built elsewhere.
 */
using System.Collections.Generic;
using WelneDor.TransManager.Sdk.Model;

using HSUF.Wpf.Core.Sdk;

namespace WelneDor.TransManager.Sdk.Response
{
    public class Response_850040 : IResponse
    {
        public Response_850040()
        {
            infoList_850040 = new List<Info_850040>();
        }

        public List<Info_850040> infoList_850040 { get; set; }

        public void Parser(HSUCF.Communication.IT2UnPacker unpacker)
        {
            // Rows are appended to whatever the list already holds, so repeated calls accumulate
            // records.
            for (int i = 0; i < unpacker.RowCount; i++)
            {
                Info_850040 info = new Info_850040();
                info.program_name = unpacker.GetStr("program_name");
				info.exchange_type = unpacker.GetStr("exchange_type");
				info.trans_name = unpacker.GetStr("trans_name");
				info.report_status = unpacker.GetChar("report_status");
				info.arb_status = unpacker.GetChar("arb_status");
				info.brother_node_name = unpacker.GetStr("brother_node_name");
				info.last_heartbeat_time = unpacker.GetInt("last_heartbeat_time");
				info.last_arb_time = unpacker.GetInt("last_arb_time");
				info.time_out = unpacker.GetInt("time_out");
                // Next moves to the following row only after all nine fields have been read from
                // the current one.
                unpacker.Next();
                infoList_850040.Add(info);
            }
        }

        public void Parser(object info)
        {
            // Replaces the list outright; an argument of any other type throws
            // InvalidCastException.
            infoList_850040 = (List<Info_850040>)info;
        }
    }
}
