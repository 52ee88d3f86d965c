/*
 * 850000 result: branch number, init date and one-character main_sys_flag.
 */
namespace WelneDor.TransManager.Sdk.Model
{
    public class Info_850000
    {
        public int branch_no { get; set; }

        public int init_date { get; set; }

        public char main_sys_flag { get; set; }
    }
}
