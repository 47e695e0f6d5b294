/*
 * WPF code-behind for another Fresnel shader inspector box, whose constructor only calls
 * InitializeComponent to load its paired XAML.
 */
using System.Windows;
using System.Windows.Controls;


using AlhenaUINet.Wrapper;
using Renderer.VariantsPanel;
using Renderer.Shader;
using Renderer.ShaderEditor;

/* Dosch Fresnel Shader INSPECTOR Render View */

namespace AlhenaUINet.View.InspectorsBox
{
    public partial class UCBoxDoschFresnelShader
    {
        public UCBoxDoschFresnelShader()
        {
            this.InitializeComponent();
        }
    }
}
