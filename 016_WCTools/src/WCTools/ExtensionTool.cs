using System.Drawing.Imaging;
using System.Security.Cryptography;

namespace WCTools
{
    /// <summary>
    /// Empty class that holds no members and has no behaviour of its own.
    /// </summary>
    public class ExtensionTool
    {

    }
}
