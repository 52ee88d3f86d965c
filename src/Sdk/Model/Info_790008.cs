/*
 * Result of 790008: an error number and its message text.
 */
namespace WelneDor.TransManager.Sdk.Model
{
    public class Info_790008
    {
        public int error_no { get; set; }

        public string error_info { get; set; }
    }
}
