/*
 * Declares ExtensionTool, a public class with no members or behaviour.
 */
namespace WCTools
{
    public class ExtensionTool
    {
    }
}
