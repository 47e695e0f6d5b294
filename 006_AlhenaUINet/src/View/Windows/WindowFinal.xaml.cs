namespace AlhenaUINet.View.Windows
{
    using Renderer;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using WindowsStyle.Controls;
    using WindowsStyle.EventCommunication;
    using WindowsStyle.Tools;
    using WindowsStyle.ViewModel;
    using ProductionEngine;
    using AlhenaUINet.Wrapper;
    using AlhenaUINet.ViewModel.Windows;
    using AlhenaUINet.ViewModel;
    using System.Windows.Controls.Primitives;
    using AlhenaUINet.Enums;

    /// <summary>
    /// Logique d'interaction pour WindowFinal.xaml
    /// </summary>
  
    public partial class WindowFinal : WindowTool
    {
        #region Constructeur et Destructeur

        private double _TmpWidth = new double();
        private double _TmpHeight = new double();

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowFinal"/> class.
        /// </summary>
        public WindowFinal()
        {
            this.InitializeComponent();
            // The renderer needs the native handle, which is looked up again each time the window
            // becomes visible.
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(WindowFinal_IsVisibleChanged);
            // The shared view model (the DataContext) is started once, before the Reset below
            // reads the final camera.
            this.Initialise();
            this.RenderParamater.Initialise();
            VMWindowFinal Vm = VMBase.GetInstance<VMWindowFinal>();
            // The shared view model is reset on every construction, so a new window never starts
            // with values left by a previous one.
            Vm.Reset();
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="WindowFinal"/> class.
        /// </summary>
        ~WindowFinal() // destructor
        {
        }

        /// <summary>
        /// Handles the IsVisibleChanged event of the WindowFinal control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        void WindowFinal_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the change to visible is handled; hiding leaves the camera bound to the last
            // handle.
            if ((bool)e.NewValue == true)
            {
                IntPtr m_Handle = new System.Windows.Interop.WindowInteropHelper(this).Handle;
                Engine.Instance.WCameraFinal.InitializeHandler(m_Handle);               
            }        
        }       

        /// <summary>
        /// Overridable
        /// Executer avant la fermeture de la fenêtre
        /// </summary>
        protected override void BeforeClosedAnimation()
        {
             // Parameters are released and the close is published before the base animation runs.
             this.RenderParamater.Dispose();
             Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.OpenFinal, false));
             base.BeforeClosedAnimation();
        }

        /// <summary>
        /// Handles the IsVisibleChanged event of the Param control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private void Param_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Hiding the parameter panel stores the current window size so the next grid resize
            // can recentre; showing it clears the stored size so that resize is ignored.
            if ((bool)e.NewValue == false)
            {
                this._TmpWidth = this.Width;
                this._TmpHeight = this.Height;
            }
            else
            {
                this._TmpWidth = 0;
                this._TmpHeight = 0;
            }
        }

        /// <summary>
        /// Handles the SizeChanged event of the Grid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.SizeChangedEventArgs"/> instance containing the event data.</param>
        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A zero stored size means no recentring is pending, so only the first resize after
            // the panel hides is handled.
            if (this._TmpWidth != 0 && this._TmpHeight != 0)
            {
                double WidthCenterW = this._TmpWidth - VMBase.GetInstance<VMWindowFinal>().DesiredWidth.Value;
                // The 300 is added to the desired height before comparing. Example: stored 1200 by
                // 900 with desired 800 by 500 moves the window 200 right and 50 down.
                double HeightCenterW = this._TmpHeight - (VMBase.GetInstance<VMWindowFinal>().DesiredHeight.Value + 300);

                if (WidthCenterW != 0 || HeightCenterW != 0)
                {
                    this.Top += HeightCenterW / 2;
                    this.Left += WidthCenterW / 2;
                }

                // A window pushed off the top or left edge is put back at 5.
                if (this.Top <= 0) { this.Top = 5; }
                if (this.Left <= 0) { this.Left = 5; }

                // Clearing the stored size makes this a one-shot adjustment.
                this._TmpWidth = 0.0;
                this._TmpHeight = 0.0;
            }
        }
        #endregion
    }

}
