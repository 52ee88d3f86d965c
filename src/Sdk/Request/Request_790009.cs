/*
 * Request for function 790009 that packs only the trans_name field, up to 60 characters, and shows
 * it in ToString as a one-key JSON-style object. Its reply is parsed by Response_790009.
 */
using System;
using System.Text;
using HSUCF.Communication;
using HSUF.Wpf.Core.Sdk;

namespace WelneDor.TransManager.Sdk.Request
{
    public class Request_790009 : IRequest<Response.Response_790009>
    {
        public string TransName { get; set; }
        public string ospf_name { get; set; }

        public Int32 FunctionNo { get { return 790009; } }

        public void InitParams(HSUCF.Communication.IT2Packer packer)
        {
            packer.AddField("trans_name", T2Type.VarChar, 60, TransName);
        }

        public override string ToString()
        {
            StringBuilder json = new StringBuilder();
            json.Append("{");
            json.Append("\"TransName\":\"" + this.TransName + "\"");
            json.Append("}");
            return json.ToString();
        }
    }
}
