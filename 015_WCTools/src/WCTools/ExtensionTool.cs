/*
 * Declares ExtensionTool as a public class with no members.
 */
namespace WCTools
{
	public class ExtensionTool
	{
	}
}
