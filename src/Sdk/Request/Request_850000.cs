/*
 * Request for function 850000 that sends no fields: InitParams leaves the packer untouched and
 * ToString returns "{}". Response_850000 parses the reply.
 */
using System;
using System.Text;
using HSUF.Wpf.Core.Sdk;

namespace WelneDor.TransManager.Sdk.Request
{
    public class Request_850000 : IRequest<Response.Response_850000>
    {
        public Int32 FunctionNo { get { return 850000; } }

        public void InitParams(HSUCF.Communication.IT2Packer packer)
        {
        }

        public override string ToString()
        {
            StringBuilder json = new StringBuilder();
            json.Append("{");
            json.Append("}");
            return json.ToString();
        }
    }
}
