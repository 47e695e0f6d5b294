using System.Runtime.InteropServices;

namespace WindowsStyle.Controls
{
    /// <summary>
    /// Win32 rectangle, in the native field order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    /// <summary>
    /// Win32 point, in the native field order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int x;
        public int y;
    }
}
