/*
 * Code-behind for UCBoxWangTilesShader, whose constructor only builds the XAML-defined content.
 * Every other behaviour comes from NotifierControl or from the markup.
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

    public partial class UCBoxWangTilesShader : NotifierControl
    {
        #region Constructors
        public UCBoxWangTilesShader()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        #endregion
    }
}
