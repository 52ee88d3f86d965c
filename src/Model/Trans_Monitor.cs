/*
 * A bindable status row for one trans. Each property stores and reads its value through
 * ViewModelBase's GetValue and SetValue pair, keyed by a lambda that names the property itself.
 * The thirteen properties match Info_790009 one for one in name and type, so a 790009 status reply
 * can be copied onto a row field by field. The counters fall into two groups by suffix:
 * ReceivedWT, QueuedWT, WroteWT and ErrorNumWT in one, and ReadedCJ, QueuedCJ and SentCJ in the
 * other.
 */
using HSUCF.WPF.Core;

namespace WelneDor.TransManager.Model
{
    public class Trans_Monitor : ViewModelBase
    {
        /// <summary>
        /// When adding a property, copy this shape exactly. The lambda in both accessors must name
        /// the property being declared, because that lambda is the key GetValue and SetValue
        /// receive. A lambda pasted in from a neighbour would read or write that neighbour's value
        /// instead.
        /// </summary>
        public int Status
        {
            get
            {
                return GetValue<int>(() => Status);
            }
            set
            {
                SetValue<int>(() => Status, value);
            }
        }
        public string TransName
        {
            get
            {
                return GetValue<string>(() => TransName);
            }
            set
            {
                SetValue<string>(() => TransName, value);
            }
        }
        public string StatusDescribe
        {
            get
            {
                return GetValue<string>(() => StatusDescribe);
            }
            set
            {
                SetValue<string>(() => StatusDescribe, value);
            }
        }
        public string EnSeatNo
        {
            get
            {
                return GetValue<string>(() => EnSeatNo);
            }
            set
            {
                SetValue<string>(() => EnSeatNo, value);
            }
        }
        /// <summary>
        /// Report and RealBack are char here, as in Info_790009, so copying a reply needs no
        /// conversion; keep the types matched if either side changes.
        /// </summary>
        public char Report
        {
            get
            {
                return GetValue<char>(() => Report);
            }
            set
            {
                SetValue<char>(() => Report, value);
            }
        }
        public char RealBack
        {
            get
            {
                return GetValue<char>(() => RealBack);
            }
            set
            {
                SetValue<char>(() => RealBack, value);
            }
        }
        public int ReceivedWT
        {
            get
            {
                return GetValue<int>(() => ReceivedWT);
            }
            set
            {
                SetValue<int>(() => ReceivedWT, value);
            }
        }
        public int QueuedWT
        {
            get
            {
                return GetValue<int>(() => QueuedWT);
            }
            set
            {
                SetValue<int>(() => QueuedWT, value);
            }
        }
        public int WroteWT
        {
            get
            {
                return GetValue<int>(() => WroteWT);
            }
            set
            {
                SetValue<int>(() => WroteWT, value);
            }
        }
        public int ReadedCJ
        {
            get
            {
                return GetValue<int>(() => ReadedCJ);
            }
            set
            {
                SetValue<int>(() => ReadedCJ, value);
            }
        }
        public int QueuedCJ
        {
            get
            {
                return GetValue<int>(() => QueuedCJ);
            }
            set
            {
                SetValue<int>(() => QueuedCJ, value);
            }
        }
        public int SentCJ
        {
            get
            {
                return GetValue<int>(() => SentCJ);
            }
            set
            {
                SetValue<int>(() => SentCJ, value);
            }
        }
        public int ErrorNumWT
        {
            get
            {
                return GetValue<int>(() => ErrorNumWT);
            }
            set
            {
                SetValue<int>(() => ErrorNumWT, value);
            }
        }
    }
}
