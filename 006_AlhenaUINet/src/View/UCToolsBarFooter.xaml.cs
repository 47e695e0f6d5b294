/*
 * Footer toolbar code-behind whose only logic turns mouse-wheel movement over its slider into
 * camera preview size changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AlhenaUINet.ViewModel;
using WindowsStyle.Controls;
using WindowsStyle;
using WindowsStyle.Tools;

namespace AlhenaUINet.View
{
	/// <summary>
	/// Logique d'interaction pour UCToolsBarFooter.xaml
	/// </summary>
	public partial class ToolsBarFooter : NotifierControl	
	{
		public ToolsBarFooter()
        {
            
			this.InitializeComponent();
        }

        private void Slider_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Any positive Delta enlarges the preview, while zero or negative Delta reduces it;
            // the wheel's magnitude is ignored, so each wheel event makes exactly one Resize call,
            // whether Delta is 120 or 360.
            if (e.Delta > 0)
            {
                Renderer.Engine.Instance.WCamera.Resize(Renderer.Camera.WEChangePreviewSize.eEnlarge);
            }
            else
            {
                Renderer.Engine.Instance.WCamera.Resize(Renderer.Camera.WEChangePreviewSize.eReduce);
            }
        }
    }
}
