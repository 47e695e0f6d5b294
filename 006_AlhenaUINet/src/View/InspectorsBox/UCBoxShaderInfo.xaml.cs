using System.Windows;
using System.Windows.Controls;
using WindowsStyle.Controls;
using AlhenaUINet.Controls;
using System.Windows.Controls.Primitives;

using AlhenaUI.Common;
using AlhenaAPI;

namespace AlhenaUINet.View.InspectorsBox
{
    public partial class UCBoxShaderInfo : NotifierControl
    {
        /// <summary>
        /// Builds the shader info panel from its XAML: the material's name and its shader.
        /// </summary>
        public UCBoxShaderInfo()
        {
            InitializeComponent();
        }
    }
}
