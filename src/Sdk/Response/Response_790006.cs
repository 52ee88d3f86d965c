/*
 * Reads the reply of function 790006 into info_790006, taking only an error number and error text.
 * The object Parser overload instead replaces the whole record by cast.
 */
using WelneDor.TransManager.Sdk.Model;

using HSUF.Wpf.Core.Sdk;

namespace WelneDor.TransManager.Sdk.Response
{
    public class Response_790006 : IResponse
    {
        public Response_790006()
        {
            info_790006 = new Info_790006();
        }

        public Info_790006 info_790006 { get; set; }

        public void Parser(HSUCF.Communication.IT2UnPacker unpacker)
        {
            info_790006.error_no = unpacker.GetInt("error_no");
			info_790006.error_info = unpacker.GetStr("error_info");
        }

        public void Parser(object info)
        {
            info_790006 = (Info_790006)info;
        }
    }
}
