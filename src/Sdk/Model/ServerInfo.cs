/*
 * Login and location details for one server: working directory, name, IP, user and password.
 */
namespace WelneDor.TransManager.Sdk.Model
{
    public class ServerInfo
    {
        public string work_dir { set; get; }
        public string server_name { set; get; }
        public string server_ip { set; get; }
        public string user { set; get; }
        public string password { set; get; }
    }
}
