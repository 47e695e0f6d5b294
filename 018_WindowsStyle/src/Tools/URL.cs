using System;

namespace WindowsStyle.Tools
{
    /// <summary>
    /// The address of a local file or of a resource, given as a path or as an address.
    /// </summary>
    public class URL : Uri
    {
        public URL(string PathOrAddress) : base(PathOrAddress, UriKind.RelativeOrAbsolute)
        {
        }
    }
}
