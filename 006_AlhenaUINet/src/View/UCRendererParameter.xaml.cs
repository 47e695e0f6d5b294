namespace AlhenaUINet.View
{
    using Renderer;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using WindowsStyle.Controls;
    using WindowsStyle.EventCommunication;
    using WindowsStyle.Tools;
    using WindowsStyle;
    using WindowsStyle.ViewModel;
    using ProductionEngine;
    using AlhenaUINet.Wrapper;
    using AlhenaUINet.ViewModel;
    using AlhenaUINet.Controls;
    

    /// <summary>
    /// Logique d'interaction pour UCRendererParameter.xaml
    /// </summary>
    public partial class UCRendererParameter : NotifierControl
    {
        #region Constructeur et Destructeur
        /// <summary>
        /// Initializes a new instance of the <see cref="UCRendererParameter"/> class.
        /// </summary>
        public UCRendererParameter()
        {
            // All behaviour here comes from the base control and the markup; the owning window
            // calls Initialise after construction and Dispose before closing.
            this.InitializeComponent();
        }          
        #endregion
    }
}
