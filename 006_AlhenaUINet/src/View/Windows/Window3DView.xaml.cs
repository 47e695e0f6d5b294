/*
 * Hosts a window whose native handle is handed to the renderer's camera. The constructor sizes the
 * window from the screens' working areas and shows it while hidden. Init later passes the window's
 * handle to Engine.Instance.WCamera through the dispatcher helper.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using Dp = System.Drawing;
using System.Windows.Forms;
using static Renderer.Engine;
using Renderer;
using AlhenaUINet.ViewModel.Windows;
using WindowsStyle;
using WindowsStyle.Tools;

namespace AlhenaUINet.View.Windows
{
    public partial class Window3DView : Window
    {
        public Window3DView()
        {
            Visibility = Visibility.Hidden;
            ResizeToScreens(); 
            // Show creates the native window even while it is hidden, and _Initialize depends on
            // that because WindowInteropHelper.Handle stays zero until the window exists.
            Show();
        }

        ~Window3DView()
        {
        }

        public void Init()
        {
            DispatcherHelper.LaunchDispatcherAction(new Action(_Initialize));
        }
        
        private void ResizeToScreens()
        {
            Dp.Rectangle bounds = Dp.Rectangle.Empty;
            foreach (Screen screen in Screen.AllScreens)
            {
                Dp.Rectangle working_area = screen.WorkingArea;

                if (working_area.IsEmpty)
                {
                    bounds = working_area;
                }
                else
                {
                    bounds = Dp.Rectangle.Union(bounds, working_area);
                }
            }

            // Placing the top-left corner at the combined area's bottom-right corner puts the
            // window outside that area.
            Left = bounds.Right;
            Top = bounds.Bottom;
            Width = bounds.Width;
            Height = bounds.Height;            
        }

        private void _Initialize()
        {
            IntPtr hwnd = new WindowInteropHelper(this).Handle;
            Engine.Instance.WCamera.InitializeHandle(hwnd);
        }
    }
}
