/*
 * Code-behind for a tool window that adds no logic of its own; its constructor only loads the
 * markup through InitializeComponent.
 */
using System.Windows;
using AlhenaUINet.Wrapper;
using WindowsStyle.Controls;
using Renderer;
using static Renderer.Engine;
using static Renderer.SubInspector;
using System.Windows.Interop;

namespace AlhenaUINet.View.Windows
{
    public partial class WindowMelravanID : WindowsStyle.Controls.WindowTool
    {
        public WindowMelravanID()
        {
            InitializeComponent();
        }
    }
}
