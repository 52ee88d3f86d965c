/*
 * Holds one log entry for display: its text, the local creation time to the second, and a colour
 * name, Red when isWarn (the default) and Black otherwise.
 */
using System;

namespace WelneDor.TransManager.Model
{
    public class LogInfo
    {
        public LogInfo(string log, bool isWarn = true)
        {
            this.log = log;
            time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (isWarn)
            {
                color = "Red";
            }
            else
            {
                color = "Black";
            }
        }
        public string time { get; set; }

        public string log { get; set; }

        public string color { get; set; }
    }
}
