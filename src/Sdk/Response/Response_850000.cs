/*
 * Reads the reply of function 850000, whose request sends no fields. It takes a branch number, an
 * init date and a single-character main system flag into info_850000; the object overload swaps in
 * a given record.
 */
using WelneDor.TransManager.Sdk.Model;

using HSUF.Wpf.Core.Sdk;

namespace WelneDor.TransManager.Sdk.Response
{
    public class Response_850000 : IResponse
    {
        public Response_850000()
        {
            info_850000 = new Info_850000();
        }

        public Info_850000 info_850000 { get; set; }

        public void Parser(HSUCF.Communication.IT2UnPacker unpacker)
        {
            info_850000.branch_no = unpacker.GetInt("branch_no");
            info_850000.init_date = unpacker.GetInt("init_date");
            info_850000.main_sys_flag = unpacker.GetChar("main_sys_flag");
        }

        public void Parser(object info)
        {
            info_850000 = (Info_850000)info;
        }
    }
}
