using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace WindowsStyle.Controls
{
    /// <summary>
    /// The programs' window, drawn with the default style of Themes/Generic.xaml.
    /// </summary>
    public class CustomWindow : Window
    {
        static CustomWindow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomWindow), new FrameworkPropertyMetadata(typeof(CustomWindow)));
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            public uint dwTimeout;
        }

        [DllImport("user32.dll")]
        private static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

        /// <summary>
        /// Flashes the window's taskbar button until the window comes to the foreground.
        /// </summary>
        public void Flash()
        {
            FLASHWINFO Info = new FLASHWINFO();
            Info.cbSize = (uint)Marshal.SizeOf(typeof(FLASHWINFO));
            Info.hwnd = new WindowInteropHelper(this).Handle;
            Info.dwFlags = 3 | 12; // FLASHW_ALL | FLASHW_TIMERNOFG
            FlashWindowEx(ref Info);
        }
    }
}
