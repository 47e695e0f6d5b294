/*
 * Code-behind for UCBoxMultiTextureShader: the constructor only builds the XAML-defined content,
 * and everything else is inherited from NotifierControl or declared in the markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using WindowsStyle.Controls;

using AlhenaUINet.Wrapper;

using Renderer;

namespace AlhenaUINet.View.InspectorsBox
{
    #region Containers
    #endregion

    public partial class UCBoxMultiTextureShader : NotifierControl
    {
        #region Constructors
        public UCBoxMultiTextureShader()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        #endregion
    }
}
