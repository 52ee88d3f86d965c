/*
 * Collects the reply rows of function 790007 into a list, each row giving an error number and
 * error text.
 */
using System.Collections.Generic;
using WelneDor.TransManager.Sdk.Model;

using HSUF.Wpf.Core.Sdk;

namespace WelneDor.TransManager.Sdk.Response
{
    public class Response_790007 : IResponse
    {
        public Response_790007()
        {
            infoList_790007 = new List<Info_790007>();
        }

        public List<Info_790007> infoList_790007 { get; set; }

        public void Parser(HSUCF.Communication.IT2UnPacker unpacker)
        {
            // Reads the current row, advances with Next, then appends. Zero rows leave the list
            // empty, and a second call adds to the existing entries.
            for (int i = 0; i < unpacker.RowCount; i++)
            {
                Info_790007 info = new Info_790007();
                info.error_no = unpacker.GetInt("error_no");
				info.error_info = unpacker.GetStr("error_info");
                unpacker.Next();
                infoList_790007.Add(info);
            }
        }

        public void Parser(object info)
        {
            infoList_790007 = (List<Info_790007>)info;
        }
    }
}
