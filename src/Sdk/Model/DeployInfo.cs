/*
 * Names one trans together with its master and slave servers.
 */
namespace WelneDor.TransManager.Sdk.Model
{
    public class DeployInfo
    {
        public string trans_name { get; set; }

        public string master_server { set; get; }

        public string slave_server { set; get; }
    }
}
