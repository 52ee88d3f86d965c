/*
 * Request for function 850154 naming a transaction, a function id, a field name and an integer
 * position. InitParams packs these as two VarChar fields, 60 and 255 long, and two Int fields.
 * ToString returns them as a quoted JSON-style object, so FunctionId 12 shows as
 * "FunctionId":"12".
 */
using System;
using System.Text;
using HSUCF.Communication;
using HSUF.Wpf.Core.Sdk;

namespace WelneDor.TransManager.Sdk.Request
{
    public class Request_850154 : IRequest<Response.Response_850154>
    {
        public string TransName { get; set; }
        public int FunctionId { get; set; }
        public string FieldName { get; set; }
        public int PositionInt { get; set; }

        public Int32 FunctionNo { get { return 850154; } }

        /// <summary>
        /// The order of the AddField calls fixes the field order in the packet: trans_name,
        /// function_id, field_name, position_int.
        /// </summary>
        public void InitParams(HSUCF.Communication.IT2Packer packer)
        {
            packer.AddField("trans_name", T2Type.VarChar, 60, TransName);
            packer.AddField("function_id", T2Type.Int, FunctionId);
            packer.AddField("field_name", T2Type.VarChar, 255, FieldName);
            packer.AddField("position_int", T2Type.Int, PositionInt);
        }

        public override string ToString()
        {
            StringBuilder json = new StringBuilder();
            json.Append("{");
            json.Append("\"TransName\":\"" + this.TransName + "\"");
            json.Append(",\"FunctionId\":\"" + this.FunctionId + "\"");
            json.Append(",\"FieldName\":\"" + this.FieldName + "\"");
            json.Append(",\"PositionInt\":\"" + this.PositionInt + "\"");
            json.Append("}");
            return json.ToString();
        }
    }
}
