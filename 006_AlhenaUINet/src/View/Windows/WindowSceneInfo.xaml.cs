using System;

using WindowsStyle.Controls;

using Renderer;
using static Renderer.SubInspector;

/* SceneInfoDialog Toolbox WindowsTool Render View */


namespace AlhenaUINet.View.Windows
{	public partial class WindowSceneInfo : WindowTool
	{
		public  WindowSceneInfo()
		{	this.InitializeComponent();
		}

        /// <summary>
        /// The model info sub-inspector is shown only once the open animation has finished, so
        /// model data is published to a window that is already visible.
        /// </summary>
        protected override void OpenAnimationCompleted(object sender, EventArgs e)
        {   // The dialog is open so activate the subinspector
            Renderer.Engine.Instance.WSubInspector.ShowSubInspector(SubInspectorType.ModelInfo);
            base.OpenAnimationCompleted(sender, e);
        }

        /* Called by the animation, when the dialog is closed action occours. */
        protected override void BeforeClosedAnimation()
        {   base.BeforeClosedAnimation();
            // Dispose view model
            var o = (DataContext as System.Windows.Data.ObjectDataProvider);
            if(o != null)
            {   var d = (o.Data as ViewModel.Windows.VMWindowSceneInfo);
                if(d != null)
                    d.Dispose();
            }
        }
    }
}
