/*
 * Ports, multicast address and a note for one named trans, all kept as strings, ports included.
 */
namespace WelneDor.TransManager.Sdk.Model
{
    public class TransInfo
    {
        public string trans_name { set; get; }
        public string t2_port { set; get; }
        public string f2_port { set; get; }
        public string multicast_ip { set; get; }
        public string multicast_port { set; get; }
        public string note { set; get; }
    }
}
