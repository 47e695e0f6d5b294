/*
 * Declares EventLogTool, an empty class with no members.
 */
namespace WCTools
{
    public class EventLogTool
    {

    }
}
