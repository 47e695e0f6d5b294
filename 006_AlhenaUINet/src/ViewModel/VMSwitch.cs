/*
 * Drives the header of a panel that switches between a catalog (navigator) selection and a
 * timeline selection, and tracks whether a separate window mode is on. Initialise loads the
 * platform strings first, then makes the catalog the starting selection and subscribes to
 * messages. TimelineOn and TimelineOff flip the selection and AnimationVisibility, while
 * OpenCatalog and CloseCatalog set _WindowMode, which only affects the tooltip. The window
 * commands open the Switch window and publish OpenCatalog or CloseCatalog, the same messages this
 * class listens for.
 */
using System.Windows.Input;
using WindowsStyle.Commands;
using WindowsStyle.EventCommunication;
using WindowsStyle.Tools;
using AlhenaUINet.Wrapper;
using Renderer;

namespace AlhenaUINet.ViewModel
{
    public class VMSwitch : VMBase
    {
        public string Title 
        { 
            get { return _Title; }
            set
            {
                _Title = value;
                OnPropertyChanged("Title"); }
        
        }
        /// <summary>
        /// Picks one of four strings from _WindowMode and CatalogSelected. With window mode on and
        /// the timeline selected, it gives the timeline reduce-window text; with window mode off
        /// and the catalog selected, it gives the catalog open-window text. TimelineSelected is not
        /// consulted, so any state with CatalogSelected false uses the timeline strings.
        /// </summary>
        public string ToolTip 
        {
            get 
            {
                if (_WindowMode)
                {
                    return CatalogSelected ? _ToolTipCatalogReduceWindow : _ToolTipTimeLineReduceWindow;
                }
                else
                {
                    return CatalogSelected ? _ToolTipCatalogOpenWindow : _ToolTipTimeLineOpenWindow;
                } 
            }
        }

        /// <summary>
        /// Setting this true also switches Title to the catalog title, but setting it false leaves
        /// Title unchanged, so the other selection setter or an explicit assignment must set it.
        /// ToolTip is re-notified because it depends on this flag.
        /// </summary>
        public bool CatalogSelected
        {

            get { return _CatalogSelected; }

            set
            {
                _CatalogSelected = value;
                if(value)
                    Title = _TitleCatalog;
                OnPropertyChanged("CatalogSelected");
                OnPropertyChanged("ToolTip");
            }
        }

        public bool TimelineSelected
        {

            get { return _TimelineSelected; }

            set 
            { 
                _TimelineSelected = value;
                if (value)
                    Title = _TitleTimeLine;
                OnPropertyChanged("TimelineSelected");
                OnPropertyChanged("ToolTip");
            }
        }

        public bool AnimationVisibility
        {

            get { return _AnimationVisibility; }

            set
            {
                _AnimationVisibility = value;
                OnPropertyChanged("AnimationVisibility");
            }
        }

        /// <summary>
        /// Opens the expanded-timeline help only while TimelineSelected and AnimationVisibility are
        /// both true; every other state, including a selected timeline with AnimationVisibility
        /// false, opens the navigator help.
        /// </summary>
        public ICommand HelpCmd
        {
            get
            {
                return new RelayCommand(param =>
                {
                    if (AnimationVisibility && TimelineSelected)
                    {
                        AppManager.Instance.LaunchHelp(WHelpType.IDH_EXPANDED_TIMELINE);
                    }
                    else
                    {
                        AppManager.Instance.LaunchHelp(WHelpType.IDH_NAVIGATOR);
                    }
                });
            }
        }

        public ICommand OpenWindowCmd
        {
            get
            {
                return new RelayCommand(param =>
                    {
                        AppManager.Instance.OpenWindow(AppManager.WEWindowType.Switch);
                        Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.OpenCatalog));
                    }
                );
            }
        }

        /// <summary>
        /// Opens the same Switch window as OpenWindowCmd but publishes CloseCatalog, with an extra
        /// true argument, instead of OpenCatalog.
        /// </summary>
        public ICommand SmallWindow
        {
            get
            {
                return new RelayCommand(param =>
                    {
                        AppManager.Instance.OpenWindow(AppManager.WEWindowType.Switch);
                        Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.CloseCatalog, true));
                    }
                );
            }
        }

        public override void Initialise()
        {
            base.Initialise();

            // The strings are fetched before any property is set because the CatalogSelected and
            // TimelineSelected setters copy them into Title.
            _TitleCatalog = Engine.Instance.GetPlatformString("str_WindowTitle_Navigator");
            _TitleTimeLine = Engine.Instance.GetPlatformString("str_WindowTitle_Timeline");
            _ToolTipCatalogOpenWindow = Engine.Instance.GetPlatformString("str_TT_Catalog_OpenWindow");
            _ToolTipTimeLineOpenWindow = Engine.Instance.GetPlatformString("str_TT_Timeline_OpenWindow");
            _ToolTipCatalogReduceWindow = Engine.Instance.GetPlatformString("str_TT_Catalog_ReduceWindow");
            _ToolTipTimeLineReduceWindow = Engine.Instance.GetPlatformString("str_TT_Timeline_ReduceWindow");

            Title = _TitleCatalog;
            // TimelineSelected is cleared before CatalogSelected is set, so the catalog title is
            // the one left in place.
            TimelineSelected = false;
            CatalogSelected = true;
            AnimationVisibility = false;
            // Assigned without notification; the ToolTip notification raised by CatalogSelected
            // above already read the default value of false.
            _WindowMode = false;

            Messager<AlhenaUINet.Wrapper.EActionType>.Subscribe(AlhenaUINet.Wrapper.EActionType.TimelineOn, this, (arg) =>
            {
                // Timeline messages are applied through DispatcherHelper.LaunchDispatcherAction,
                // while the OpenCatalog and CloseCatalog handlers below change _WindowMode
                // directly.
                DispatcherHelper.LaunchDispatcherAction(() =>
                {
                    // TimelineSelected is set first so that its setter puts the timeline title in
                    // place; clearing CatalogSelected afterwards does not touch Title.
                    TimelineSelected = true;
                    CatalogSelected = false;
                    AnimationVisibility = true;
                });
            });

            Messager<AlhenaUINet.Wrapper.EActionType>.Subscribe(AlhenaUINet.Wrapper.EActionType.TimelineOff, this, (arg) =>
            {
                DispatcherHelper.LaunchDispatcherAction(() =>
                {
                    Title = _TitleCatalog;
                    TimelineSelected = false;
                    CatalogSelected = true;
                    AnimationVisibility = false;
                });
            });

            Messager<AlhenaUINet.Wrapper.EActionType>.Subscribe(AlhenaUINet.Wrapper.EActionType.OpenCatalog, this, (arg) =>
            {
                _WindowMode = true;
                OnPropertyChanged("ToolTip");
            });

            Messager<AlhenaUINet.Wrapper.EActionType>.Subscribe(AlhenaUINet.Wrapper.EActionType.CloseCatalog, this, (arg) =>
            {
                _WindowMode = false;
                OnPropertyChanged("ToolTip");
            });
        }

        public override bool CanDispose()
        {
            return false;
        }

        public override void Dispose()
        {
            base.Dispose();
            Messager<AlhenaUINet.Wrapper.EActionType>.Unsubscribe(AlhenaUINet.Wrapper.EActionType.TimelineOn, this);
            Messager<AlhenaUINet.Wrapper.EActionType>.Unsubscribe(AlhenaUINet.Wrapper.EActionType.TimelineOff, this);
        }

        private bool _AnimationVisibility;
        private bool _TimelineSelected;
        private bool _CatalogSelected;
        private bool _WindowMode;
        private string _Title;
        private string _TitleCatalog;
        private string _TitleTimeLine;
        private string _ToolTipCatalogOpenWindow;
        private string _ToolTipTimeLineOpenWindow;
        private string _ToolTipCatalogReduceWindow;
        private string _ToolTipTimeLineReduceWindow;
    }
}
