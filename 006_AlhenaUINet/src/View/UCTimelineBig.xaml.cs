/*
 * Code-behind of a full-size timeline view that ties the timeline controller to its own life.
 * Loading marks the shared VMTimeLineBig as open, publishes TimelineHide and OpenWindowTimeline,
 * and then starts AppManager's TControl on Root_Part. Unloading undoes each of these steps.
 */
using System.Windows;

using Localization.XAML;
using WindowsStyle.Controls;
using WindowsStyle.EventCommunication;
using WindowsStyle.Tools;
using AlhenaUINet.Wrapper;
using AlhenaUINet.ViewModel;
using WindowsStyle;

namespace AlhenaUINet.View
{
    /// <summary>
    /// Interaction logic for UCTimelineBig.xaml
    /// </summary>
    public partial class UCTimelineBig : NotifierControl
    {
        public UCTimelineBig()
        {
            this.InitializeComponent();
            this.Loaded += WindowTimeline_Loaded;
            this.Unloaded += UCTimelineBig_Unloaded;
        }

        void UCTimelineBig_Unloaded(object sender, RoutedEventArgs e)
        {
            // The steps run in the reverse order of WindowTimeline_Loaded: the controller stops
            // first, then CloseWindowTimeline is announced, IsOpen is cleared and TimelineShow is
            // published last.
            AppManager.Instance.TControl.Stop();

            Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.CloseWindowTimeline));
            VMTimeLineBig _VMTimeLineBig = VMBase.GetInstance<VMTimeLineBig>();
            _VMTimeLineBig.IsOpen = false;
            Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.TimelineShow));
        }

        void WindowTimeline_Loaded(object sender, RoutedEventArgs e)
        {
            VMTimeLineBig _VMTimeLineBig = VMBase.GetInstance<VMTimeLineBig>();
            _VMTimeLineBig.IsOpen = true;
            Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.TimelineHide));
            Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.OpenWindowTimeline));
            AppManager.Instance.TControl.Start(this.Root_Part, false);
        }
    }
}
