/*
 * Status of one trans as returned by Command_790009; its thirteen properties match Trans_Monitor's
 * in name and type, so values copy across one to one.
 */
namespace WelneDor.TransManager.Sdk.Model
{
    public class Info_790009
    {
        public int Status { get; set; }
        public string TransName { get; set; }
        public string StatusDescribe { get; set; }
        public string EnSeatNo { get; set; }
        public char Report { get; set; }
        public char RealBack { get; set; }
        public int ReceivedWT { get; set; }
        public int QueuedWT { get; set; }
        public int WroteWT { get; set; }
        public int ReadedCJ { get; set; }
        public int QueuedCJ { get; set; }
        public int SentCJ { get; set; }
        public int ErrorNumWT { get; set; }
    }
}
