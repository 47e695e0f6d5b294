/*
 * Declares EventLogTool as a public class with no members.
 */
using Microsoft.Win32;

namespace WCTools
{
	public class EventLogTool
	{
	}
}
