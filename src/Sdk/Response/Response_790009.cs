/*
 * Reads the status reply of function 790009 into info_790009. It takes a status code and, unless
 * that code signals failure, the transaction name, seat number, two single-character flags and
 * counters for received, queued, written and sent items. The object overload replaces the record
 * wholesale.
 */
using WelneDor.TransManager.Sdk.Model;

using HSUF.Wpf.Core.Sdk;

namespace WelneDor.TransManager.Sdk.Response
{
    public class Response_790009 : IResponse
    {
        public Response_790009()
        {
            info_790009 = new Info_790009();
        }

        public Info_790009 info_790009 { get; set; }

        public void Parser(HSUCF.Communication.IT2UnPacker unpacker)
        {
            // Status is read first because it decides how many other columns are read.
            info_790009.Status = unpacker.GetInt("Status");
            // A Status of -1 reads only StatusDescribe and returns early. TransName, EnSeatNo, the
            // flags and every counter keep whatever values the record already had.
            if (info_790009.Status == -1)
            {
                info_790009.StatusDescribe = unpacker.GetStr("StatusDescribe");
                return;
            }
            
            info_790009.TransName = unpacker.GetStr("TransName");
            info_790009.StatusDescribe = unpacker.GetStr("StatusDescribe");
            info_790009.EnSeatNo = unpacker.GetStr("EnSeatNo");
            info_790009.Report = unpacker.GetChar("Report");
            info_790009.RealBack = unpacker.GetChar("RealBack");
            info_790009.ReceivedWT = unpacker.GetInt("ReceivedWT");
            info_790009.QueuedWT = unpacker.GetInt("QueuedWT");
            info_790009.WroteWT = unpacker.GetInt("WroteWT");
            info_790009.ReadedCJ = unpacker.GetInt("ReadedCJ");
            info_790009.QueuedCJ = unpacker.GetInt("QueuedCJ");
            info_790009.SentCJ = unpacker.GetInt("SentCJ");
            info_790009.ErrorNumWT = unpacker.GetInt("ErrorNumWT");
        }

        public void Parser(object info)
        {
            info_790009 = (Info_790009)info;
        }
    }
}
