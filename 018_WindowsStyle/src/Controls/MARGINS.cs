/*
 * Four 32-bit margins with sequential layout, so the field order left, right, top, bottom is kept
 * for native calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace WindowsStyle.Controls
{
    [StructLayout(LayoutKind.Sequential)]
    public struct MARGINS
    {
        public Int32 cxLeftWidth;
        public Int32 cxRightWidth;
        public Int32 cyTopHeight;
        public Int32 cyBottomHeight;
    }
}
