using System.Drawing.Imaging;
using System.Security.Cryptography;

namespace WCTools
{
    /// <summary>
    /// File-dialog filters of the file types that the programs read and write.
    /// </summary>
    public partial class ExtensionTool
    {

    }
}
