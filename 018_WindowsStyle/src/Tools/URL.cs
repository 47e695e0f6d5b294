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

        /// <summary>
        /// The address of PathOrAddress when it reads as an address of the given kind; otherwise
        /// false and null.
        /// </summary>
        public static bool TryCreate(string PathOrAddress, UriKind Kind, out URL Result)
        {
            Uri Checked;
            if (!string.IsNullOrEmpty(PathOrAddress) && Uri.TryCreate(PathOrAddress, Kind, out Checked))
            {
                Result = new URL(PathOrAddress);
                return true;
            }
            Result = null;
            return false;
        }
    }
}
