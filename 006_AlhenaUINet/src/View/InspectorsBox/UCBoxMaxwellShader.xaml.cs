/*
 * Code-behind for UCBoxMaxwellShader, which only loads its XAML-defined layout in the constructor
 * and takes every other behaviour from NotifierControl.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using WindowsStyle.Controls;

using AlhenaUINet.Wrapper;

namespace AlhenaUINet.View.InspectorsBox
{
    #region Containers
    #endregion

    public partial class UCBoxMaxwellShader : NotifierControl
    {
        #region Constructors
        public UCBoxMaxwellShader()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        #endregion
    }
}
