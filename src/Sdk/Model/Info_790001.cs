/*
 * Empty result type returned by Command_790001; it has no members.
 */
namespace WelneDor.TransManager.Sdk.Model
{
    public class Info_790001
    {
    }
}
