/*
 * A tool window that, each time its load animation is about to run, asks the engine's document to
 * refresh relocation.
 */
namespace AlhenaUINet.View.Windows
{
    using Renderer;
    using System.Windows;
    using System.Windows.Controls;
    using WindowsStyle.Controls;
    using WindowsStyle.EventCommunication;
    using WindowsStyle.Tools;
    using WindowsStyle.ViewModel;
    using ProductionEngine;
    using AlhenaUINet.Wrapper;


    /// <summary>
    /// Logique d'interaction pour WindowRelocalisable.xaml
    /// </summary>
    public partial class WindowRelocalisable : WindowTool
    {
        #region Constructeur et Destructeur
        /// <summary>
        /// Initializes a new instance of the <see cref="WindowRelocalisable"/> class.
        /// </summary>
        public WindowRelocalisable()
        {
            this.InitializeComponent();
        }
        #endregion

        protected override void BeforeLoadedAnimation()
        {
            base.BeforeLoadedAnimation();
            // Runs after the base preparation, so the refresh sees whatever state the base step
            // has set up.
            Engine.Instance.WDocument.RefreshRelocation();
        }
    }      
}
