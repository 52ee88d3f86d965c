/*
 * One heartbeat row from 850040: the program and trans it covers, report and arbitration status
 * characters, peer node name and three integer time values.
 */
namespace WelneDor.TransManager.Sdk.Model
{
    public class Info_850040
    {
        public string program_name { get; set; }
        public string exchange_type { get; set; }
        public string trans_name { get; set; }
        public char report_status { get; set; }
        public char arb_status { get; set; }
        public string brother_node_name { get; set; }
        public int last_heartbeat_time { get; set; }
        public int last_arb_time { get; set; }
        public int time_out { get; set; }
    }
}
