/*
 * A menu control that disables itself while a document is being opened and rebuilds its
 * recent-files list, DCRecent, whenever a RefreshRecentFilesList message arrives. All three
 * message subscriptions are made in the constructor and removed in the finalizer. Each recent file
 * becomes a DelayComboBox entry showing its image and name; choosing one closes the current
 * AppManager session, closes the menu and publishes OpenStartAnimation with that file. A last
 * entry clears all recents through VMMenu.
 */
namespace AlhenaUINet.View
{
    using Common.ViewModel.Items;
    using ProductionEngine;
    using Renderer;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using WindowsStyle;
    using WindowsStyle.Commands;
    using WindowsStyle.Controls;
    using WindowsStyle.EventCommunication;
    using WindowsStyle.Tools;
    using AlhenaUINet.Wrapper;
    using AlhenaUINet.ViewModel;

    /// <summary>
    /// Logique d'interaction pour UCMenuOffice.xaml
    /// </summary>
    public partial class UCMenuOffice : NotifierControl
    {
        #region Constructeur et Destructeur
        /// <summary>
        /// Initializes a new instance of the <see cref="UCMenuOffice"/> class.
        /// </summary>
        public UCMenuOffice()
        {
            InitializeComponent();

            // The Start/End pair brackets a document open; if EndOpenDocument is never published,
            // the control stays disabled.
            Messager<EActionType>.Subscribe(EActionType.StartOpenDocument, this, arg => { this.IsEnabled = false; });
            Messager<EActionType>.Subscribe(EActionType.EndOpenDocument, this, arg => { this.IsEnabled = true; });
            Messager<EActionType>.Subscribe(EActionType.RefreshRecentFilesList, this, arg =>
            {
                // A message whose argument is not a RecentFilesCollection is ignored and leaves
                // the current list untouched.
                RecentFilesCollection ls = arg.Arg as RecentFilesCollection;

                if (ls != null)
                {
                    // Clearing first keeps repeated refreshes from stacking duplicate entries.
                    this.DCRecent.Items.Clear();
                    // With an empty collection the list is disabled and left with no items, and
                    // DCRecent.Command keeps whatever it was set to before.
                    this.DCRecent.IsEnabled = ls.Count > 0;
                    if (!this.DCRecent.IsEnabled)
                    {
                        return;
                    }

                    // Clicking DCRecent itself opens ls[0], the first entry; unlike the per-item
                    // commands, it does not call AppManager.Instance.Close first.
                    this.DCRecent.Command = new RelayCommand(x =>
                    {
                        VMBase.GetInstance<VMMenu>().IsOpen = false;
                        Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.OpenStartAnimation, ls[0]));
                    });
                    
                    foreach (RecentFile file in ls)
                    {
                        DelayComboBox cb = new DelayComboBox();
                        cb.CommandParameter = file;
                        // x is the entry's CommandParameter, the RecentFile set above, so each
                        // entry reopens its own file.
                        cb.Command = new RelayCommand(x => 
                        {
                            // Order: close the current session, close the menu, then ask for the
                            // open animation with the chosen file.
                            AppManager.Instance.Close();
                            VMBase.GetInstance<VMMenu>().IsOpen = false;
                            Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.OpenStartAnimation, x));
                        });
                        cb.Width = 295;

                        // Header layout: a 40x40 image at the left, and the name offset by 50 so
                        // it clears the image with a 10-unit gap.
                        Grid g = new Grid();                        
                        g.Margin = new Thickness(10, 0, 0, 0);
                        Image i = new Image();
                        i.HorizontalAlignment = HorizontalAlignment.Left;
                        i.Source = file.Image;
                        i.Width = 40;
                        i.Height = 40;
                        g.Children.Add(i);
                        TextBlock tb = new TextBlock();
                        tb.Margin = new Thickness(50, 0, 0, 0);
                        tb.FontSize = 12;
                        tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        tb.HorizontalAlignment = HorizontalAlignment.Left;
                        tb.Text = file.Name;
                        g.Children.Add(tb);
                        cb.Header = g;
  
                        this.DCRecent.Items.Add(cb);
                    }

                    {
                        // Built after the loop, so it is added only when there is at least one
                        // recent file, and it is always the last item.
                        DelayComboBox cb = new DelayComboBox();
                        cb.CommandParameter = "Clear";
                        cb.Command = new RelayCommand(x =>
                        {
                            // The "Clear" parameter is not read; the command always runs VMMenu's
                            // ClearAllRecents with null.
                            VMBase.GetInstance<VMMenu>().ClearAllRecents.Execute(null);
                        });
                        cb.Width = 295;
                        Grid g = new Grid();                        
                        g.Margin = new Thickness(10, 0, 0, 0);
                        Image i = new Image();
                        i.HorizontalAlignment = HorizontalAlignment.Left;
                        i.Source = WindowsStyle.Tools.ImageTools.GetResourceBitmapImage("icone/ArtlantisRdocument.png");
                        i.Width = 40;
                        i.Height = 40;
                        g.Children.Add(i);
                        TextBlock tb = new TextBlock();
                        tb.Margin = new Thickness(50, 0, 0, 0);
                        tb.FontSize = 12;
                        tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        tb.HorizontalAlignment = HorizontalAlignment.Left;
                        // The label is looked up in the engine's platform string table by key.
                        tb.Text = Renderer.Engine.Instance.GetPlatformString("str_Label_RecentFiles_Clear");
                        g.Children.Add(tb);
                        cb.Header = g;
                        this.DCRecent.Items.Add(cb);

                    }
                }


            });
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="UCMenuOffice"/> class.
        /// </summary>
        ~UCMenuOffice() // destructor
        {
            // The handlers are removed only when this finalizer runs, so until then all three
            // messages still reach this instance.
            Messager<EActionType>.Unsubscribe(EActionType.StartOpenDocument, this);
            Messager<EActionType>.Unsubscribe(EActionType.EndOpenDocument, this);
            Messager<EActionType>.Unsubscribe(EActionType.RefreshRecentFilesList, this);
        }
        #endregion
    }
}
