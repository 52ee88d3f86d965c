/*
 * Builds a list of Info_850154 records from an unpacker, one record per row, reading 27 named
 * fields per row as strings, ints or a char. A second overload instead takes a ready-made list
 * through a cast. The constructor's empty list is what the row-reading overload appends to.
 */
using System.Collections.Generic;
using WelneDor.TransManager.Sdk.Model;

using HSUF.Wpf.Core.Sdk;

namespace WelneDor.TransManager.Sdk.Response
{
    public class Response_850154 : IResponse
    {
        public Response_850154()
        {
            infoList_850154 = new List<Info_850154>();
        }

        public List<Info_850154> infoList_850154 { get; set; }

        public void Parser(HSUCF.Communication.IT2UnPacker unpacker)
        {
            // The loop runs exactly RowCount times and appends to any records already in the list,
            // so calling it twice doubles up rows.
            for (int i = 0; i < unpacker.RowCount; i++)
            {
                Info_850154 info = new Info_850154();
                info.clear_date = unpacker.GetInt("clear_date");
                info.trans_name = unpacker.GetStr("trans_name");
                info.trade_dll = unpacker.GetStr("trade_dll");
                // transplat_type is the only field here read with GetChar.
                info.transplat_type = unpacker.GetChar("transplat_type");
                info.exchange_type = unpacker.GetStr("exchange_type");
                info.data_source = unpacker.GetStr("data_source");
                info.user_name = unpacker.GetStr("user_name");
                info.pwd = unpacker.GetStr("pwd");
                info.wt = unpacker.GetStr("wt");
                info.wtqr = unpacker.GetStr("wtqr");
                info.cj = unpacker.GetStr("cj");
                info.hq = unpacker.GetStr("hq");
                info.tbl_wt = unpacker.GetStr("tbl_wt");
                info.tbl_wtqr = unpacker.GetStr("tbl_wtqr");
                info.tbl_cj = unpacker.GetStr("tbl_cj");
                info.tbl_pub = unpacker.GetStr("tbl_pub");
                info.tbl_jgflag = unpacker.GetStr("tbl_jgflag");
                info.queue_type = unpacker.GetInt("queue_type");
                info.clear_time = unpacker.GetStr("clear_time");
                info.field_value = unpacker.GetStr("field_value");
                info.business_num = unpacker.GetInt("business_num");
                info.confirm_num = unpacker.GetInt("confirm_num");
                info.pubdata_num = unpacker.GetInt("pubdata_num");
                info.en_confirm_num = unpacker.GetStr("en_confirm_num");
                info.en_business_num = unpacker.GetStr("en_business_num");
                info.seat_no = unpacker.GetStr("seat_no");
                info.sql_count = unpacker.GetInt("sql_count");
                // Next is called only after all 27 reads, so each record takes its fields from a
                // single row.
                unpacker.Next();
                infoList_850154.Add(info);
            }
        }

        public void Parser(object info)
        {

            // Swaps in the given list wholesale, discarding earlier rows; a value of another type
            // throws InvalidCastException.
            infoList_850154 = (List<Info_850154>)info;
        }
    }
}
