/*
 * Declares a public EventLogTool class that has no members.
 */
using System.Runtime.CompilerServices;

namespace WCTools
{
	public class EventLogTool
	{
	}
}
