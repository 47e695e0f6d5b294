/*
 * Code-behind for a timeline control that starts and stops the application's timeline controller,
 * TControl, in response to TimelineShow and TimelineHide messages. A show request is passed
 * through the dispatcher and is skipped while the large timeline view model is open. _IsOpen
 * records that this control started the controller, so a hide only stops the controller after a
 * matching show.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using AlhenaUINet.Wrapper;
using WindowsStyle.Tools;
using WindowsStyle.EventCommunication;
using AlhenaUINet.ViewModel;
using WindowsStyle.Controls;

namespace AlhenaUINet.View
{
    /// <summary>
    /// Logique d'interaction pour UCTimeline.xaml
    /// </summary>
    public partial class UCTimeline : NotifierControl
    {
        private bool _IsOpen = false;

        public UCTimeline()
        {
            InitializeComponent();

            Messager<EActionType>.Subscribe(EActionType.TimelineShow, this, (MessagerArg<EActionType> arg) =>
            {
                DispatcherHelper.LaunchDispatcherAction(() =>
                    {
                        if (VMBase.GetInstance<VMTimeLineBig>().IsOpen) return;

                        this._IsOpen = true;
                        AppManager.Instance.TControl.Start(Root_Part, true);
                    });
            });

            Messager<EActionType>.Subscribe(EActionType.TimelineHide, this, (MessagerArg<EActionType> arg) =>
             {
                 // Hide runs on the calling thread, unlike show, and the flag check keeps it from
                 // stopping a controller this control did not start.
                 if (this._IsOpen)
                 {
                     this._IsOpen = false;
                     AppManager.Instance.TControl.Stop();
                 }
             });
        }

        ~UCTimeline()
        {
            Messager<EActionType>.Unsubscribe(EActionType.TimelineShow, this);
            Messager<EActionType>.Unsubscribe(EActionType.TimelineHide, this);
        }
    }
}
