/*
 * Reads the multi-row reply of function 790002 into a list of Info_790002 records, one per row,
 * each holding dates, names, configuration strings, counts and flags. The unpacker Parser walks
 * the rows itself, while the object overload swaps in a ready-made list.
 */
using System.Collections.Generic;
using WelneDor.TransManager.Sdk.Model;

using HSUF.Wpf.Core.Sdk;

namespace WelneDor.TransManager.Sdk.Response
{
    public class Response_790002 : IResponse
    {
        public Response_790002()
        {
            infoList_790002 = new List<Info_790002>();
        }

        public List<Info_790002> infoList_790002 { get; set; }

        public void Parser(HSUCF.Communication.IT2UnPacker unpacker)
        {
            // Loops RowCount times, reading the current row by column name before moving on. With
            // zero rows the list stays empty.
            for (int i = 0; i < unpacker.RowCount; i++)
            {
                Info_790002 info = new Info_790002();
                info.clear_date = unpacker.GetInt("clear_date");
				info.en_exchange_type = unpacker.GetStr("en_exchange_type");
				info.operator_no = unpacker.GetStr("operator_no");
				info.trans_name = unpacker.GetStr("trans_name");
				info.trans_config = unpacker.GetStr("trans_config");
				info.report_status = unpacker.GetChar("report_status");
				info.order_num = unpacker.GetInt("order_num");
				info.business_num = unpacker.GetInt("business_num");
				info.confirm_num = unpacker.GetInt("confirm_num");
				info.other_config = unpacker.GetStr("other_config");
				info.en_seat_no = unpacker.GetStr("en_seat_no");
				info.login_pbu = unpacker.GetStr("login_pbu");
				info.en_stock_type = unpacker.GetStr("en_stock_type");
				info.pubdata_num = unpacker.GetInt("pubdata_num");
				info.en_branch_no = unpacker.GetStr("en_branch_no");
				info.transplat_type = unpacker.GetChar("transplat_type");
				info.sysnode_id = unpacker.GetInt("sysnode_id");
				info.queue_type = unpacker.GetInt("queue_type");
				info.en_confirm_num = unpacker.GetStr("en_confirm_num");
				info.en_business_num = unpacker.GetStr("en_business_num");
				info.other_config1 = unpacker.GetStr("other_config1");
                // Next is called only after every column of this row has been read, so the cursor
                // sits on the following row when the loop repeats.
                unpacker.Next();
                // Rows are appended, not reset, so a second Parser call on the same object keeps
                // the earlier rows as well.
                infoList_790002.Add(info);
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if info is not a List&lt;Info_790002&gt;. A null
        /// info sets the list to null.
        /// </summary>
        public void Parser(object info)
        {
            infoList_790002 = (List<Info_790002>)info;
        }
    }
}
