/*
 * Reads the reply of function 790008, sent by Request_790008, as one error number and error text
 * into info_790008. The object overload instead replaces that record by cast.
 */
using WelneDor.TransManager.Sdk.Model;

using HSUF.Wpf.Core.Sdk;

namespace WelneDor.TransManager.Sdk.Response
{
    public class Response_790008 : IResponse
    {
        public Response_790008()
        {
            info_790008 = new Info_790008();
        }

        public Info_790008 info_790008 { get; set; }

        public void Parser(HSUCF.Communication.IT2UnPacker unpacker)
        {
            info_790008.error_no = unpacker.GetInt("error_no");
			info_790008.error_info = unpacker.GetStr("error_info");
        }

        public void Parser(object info)
        {
            info_790008 = (Info_790008)info;
        }
    }
}
