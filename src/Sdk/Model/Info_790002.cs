/*
 * One row of the list Command_790002 returns. Its char fields, report_status and transplat_type,
 * hold single characters, and its count fields mirror the same names in Info_850154.
 */
namespace WelneDor.TransManager.Sdk.Model
{
    public class Info_790002
    {
        public int clear_date {get;set;}
        public string en_exchange_type {get;set;}
        /// <summary>
        /// operator_no and version have no counterpart among Request_790001's packed fields; the
        /// other fields here all do.
        /// </summary>
        public string operator_no { get; set; }
        public string trans_name { get; set; }
        public string trans_config { get; set; }
        public char report_status { get; set; }
        public int order_num { get; set; }
        public int business_num { get; set; }
        public int confirm_num { get; set; }
        public string other_config { get; set; }
        public string en_seat_no { get; set; }
        public string login_pbu { get; set; }
        public string en_stock_type { get; set; }
        public int pubdata_num { get; set; }
        public string en_branch_no { get; set; }
        public char transplat_type { get; set; }
        public int sysnode_id { get; set; }
        public int queue_type { get; set; }
        public string version { get; set; }
        public string en_confirm_num { get; set; }
        public string en_business_num { get; set; }
        public string other_config1 { get; set; }
    }
}
