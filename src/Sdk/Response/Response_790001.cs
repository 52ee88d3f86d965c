/*
 * Reply holder for function 790001. Its unpacker Parser reads nothing, so info_790001 stays the
 * empty object made in the constructor unless the object Parser overload replaces it.
 */
using WelneDor.TransManager.Sdk.Model;

using HSUF.Wpf.Core.Sdk;

namespace WelneDor.TransManager.Sdk.Response
{
    public class Response_790001 : IResponse
    {
        public Response_790001()
        {
            info_790001 = new Info_790001();
        }

        public Info_790001 info_790001 { get; set; }

        public void Parser(HSUCF.Communication.IT2UnPacker unpacker)
        {

        }

        public void Parser(object info)
        {
            info_790001 = (Info_790001)info;
        }
    }
}
