/*
 * One row of the list Command_850154 returns. Alongside trans_name and clear_date it carries
 * data_source, user_name and pwd. It also holds the wt, wtqr, cj and hq strings, each with a tbl_
 * counterpart, plus tbl_pub and tbl_jgflag. Its count fields, business_num, confirm_num,
 * pubdata_num, en_business_num, en_confirm_num and queue_type, have the same names and types as in
 * Info_790002.
 */
namespace WelneDor.TransManager.Sdk.Model
{
    public class Info_850154
    {
        public int clear_date {get;set;}
        public string trans_name { get; set; }
        public string trade_dll { get; set; }
        public char transplat_type { get; set; }
        public string exchange_type { get; set; }
        public string data_source { get; set; }
        public string user_name { get; set; }
        public string pwd { get; set; }
        public string wt { get; set; }
        public string wtqr { get; set; }
        public string cj { get; set; }
        public string hq { get; set; }
        public string tbl_wt { get; set; }
        public string tbl_wtqr { get; set; }
        public string tbl_cj { get; set; }
        public string tbl_pub { get; set; }
        public string tbl_jgflag { get; set; }
        public int queue_type{get;set;}
        public string clear_time { get; set; }
        public string field_value { get; set; }
        public int business_num { get; set; }
        public int confirm_num { get; set; }
        public int pubdata_num { get; set; }
        public string en_confirm_num { get; set; }
        public string en_business_num { get; set; }
        public string seat_no { get; set; }
        public int sql_count { get; set; }
    }
}
