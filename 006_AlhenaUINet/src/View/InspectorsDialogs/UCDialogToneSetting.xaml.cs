/*
 * WPF code-behind for the tone settings dialog, a DialogControl subclass whose constructor only
 * calls InitializeComponent to load its paired XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using WindowsStyle.Controls;
using AlhenaUINet.Wrapper;
using Renderer.ToneData;
using Renderer.Options;
using WindowsStyle;


/* RT Options TONE SETTING SETTINGS Dialog Render View */

namespace AlhenaUINet.View.InspectorsDialogs
{
    public partial class UCDialogToneSetting : DialogControl
    {
        public UCDialogToneSetting()
        {
            this.InitializeComponent();
        }
    }
}
