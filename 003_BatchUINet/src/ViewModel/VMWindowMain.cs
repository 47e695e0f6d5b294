/*
 * Drives the batch window. Init builds the renderer wrapper, subscribes to the task manager and
 * engine events, and only then calls Refresh, so the replies are caught. Every handler passes its
 * work to Dispatch, so Source and the bound properties change on the interface thread. Queue
 * commands go to the task manager; start, pause and stop go to the renderer wrapper. Each task
 * message may append to Log and always recomputes NamingRuleIndex, under _UpdateInProgress so the
 * recomputed value is not sent back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Shell;
using BATCH_BatchWrapper;
using BatchUINet.Wrapper;
using WindowsStyle.Commands;
using WindowsStyle.EventCommunication;
using WindowsStyle.Tools;

namespace BatchUINet.ViewModel
{
    /// <summary>
    /// View model of the main window: the batch queue as the task manager sends it, the run of
    /// the render view, its progress and preview, and the menu. The engine's callbacks may come
    /// from the render thread, so they are passed on to the interface thread.
    /// </summary>
    public class VMWindowMain : VMBase<VMWindowMain>
    {
        #region Fields

        /// <summary>
        /// Its IsWorking is read by PlayPause and CloseTest and cleared by the UIEndProcess
        /// handler.
        /// </summary>
        private WCBatchRendererWrapper _BatchRenderer;
        private ObservableCollection<WCBatchTaskData> _Source;
        private RenderProgress _Progression;
        private BitmapSource _Preview;
        private string _Log;
        private string _ContainsString;
        private bool _IsWorking;
        private bool _IsPaused;
        private bool _IsDisplayed;
        private bool _IsMenuOpen;
        /// <summary>
        /// -1 means no shared rule: either nothing is selected or the selected tasks differ.
        /// </summary>
        private int _NamingRuleIndex;
        private int _ViewTypeIndex;
        private string _QuitString;
        private string _HelpString;
        private string _PlayPauseString;
        private string _StopString;

        /// <summary>
        /// Indexed by ViewTypeIndex in AddViews and in the same order as ViewTypeSource, so index
        /// 2, Panoramas, gives ePanoramaV2.
        /// </summary>
        private static readonly WCBatchTaskData.WETypeView[] _ViewTypes = {
            WCBatchTaskData.WETypeView.ePerspective, WCBatchTaskData.WETypeView.eParallel, WCBatchTaskData.WETypeView.ePanoramaV2,
            WCBatchTaskData.WETypeView.eAnimation, WCBatchTaskData.WETypeView.eViewObject };

        #endregion

        #region Public Properties

        public ObservableCollection<WCBatchTaskData> Source
        {
            get { return _Source; }
            set { _Source = value; OnPropertyChanged(@"Source"); }
        }
        public RenderProgress Progression
        {
            get { return _Progression; }
            set { _Progression = value; OnPropertyChanged(@"Progression"); }
        }
        public BitmapSource Preview
        {
            get { return _Preview; }
            set { _Preview = value; OnPropertyChanged(@"Preview"); }
        }
        public string Log
        {
            get { return _Log; }
            set { _Log = value; OnPropertyChanged(@"Log"); }
        }
        public string ContainsString
        {
            get { return _ContainsString; }
            set { _ContainsString = value; OnPropertyChanged(@"ContainsString"); }
        }
        public bool IsWorking
        {
            get { return _IsWorking; }
            set { _IsWorking = value; OnPropertyChanged(@"IsWorking"); }
        }
        public bool IsPaused
        {
            get { return _IsPaused; }
            set { _IsPaused = value; OnPropertyChanged(@"IsPaused"); }
        }
        public bool IsDisplayed
        {
            get { return _IsDisplayed; }
            set { _IsDisplayed = value; OnPropertyChanged(@"IsDisplayed"); }
        }
        public bool IsMenuOpen
        {
            get { return _IsMenuOpen; }
            set { _IsMenuOpen = value; OnPropertyChanged(@"IsMenuOpen"); }
        }
        public List<string> NamingRuleSource
        {
            // A new list is built on every read; its positions are the values cast in
            // NamingRuleIndex.
            get { return new List<string> { "Indexed", "Replace" }; }
        }
        /// <summary>
        /// The naming rule of the selected tasks, -1 when they differ; choosing one applies it to
        /// every selected task. The index follows the order of WEBatchTaskNamingRules.
        /// </summary>
        public int NamingRuleIndex
        {
            get { return _NamingRuleIndex; }
            set
            {
                _NamingRuleIndex = value;
                OnPropertyChanged(@"NamingRuleIndex");
                // While RecalculateValues writes the value, _UpdateInProgress is true, so only a
                // user's choice reaches the task manager, and -1 is never sent.
                if (!_UpdateInProgress && value >= 0)
                {
                    WCBatchTaskMgr.Instance.ChangeNamingRules((WCBatchTaskData.WEBatchTaskNamingRules)value);
                }
            }
        }
        public List<string> ViewTypeSource
        {
            get { return new List<string> { "Perspectives", "Parallel views", "Panoramas", "Animations", "VR objects" }; }
        }
        public int ViewTypeIndex
        {
            get { return _ViewTypeIndex; }
            set { _ViewTypeIndex = value; OnPropertyChanged(@"ViewTypeIndex"); }
        }
        public string QuitString
        {
            get { return _QuitString; }
            set { _QuitString = value; OnPropertyChanged(@"QuitString"); }
        }
        public string HelpString
        {
            get { return _HelpString; }
            set { _HelpString = value; OnPropertyChanged(@"HelpString"); }
        }
        public string PlayPauseString
        {
            get { return _PlayPauseString; }
            set { _PlayPauseString = value; OnPropertyChanged(@"PlayPauseString"); }
        }
        public string StopString
        {
            get { return _StopString; }
            set { _StopString = value; OnPropertyChanged(@"StopString"); }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Starts the checked tasks, or pauses and resumes a run.
        /// </summary>
        public ICommand PlayPause
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // When no run is going, IsWorking and IsPaused change only if Start returns
                    // true.
                    if (!_BatchRenderer.IsWorking)
                    {
                        if (_BatchRenderer.Start())
                        {
                            IsWorking = true;
                            IsPaused = false;
                            Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.TaskbarItemProgressState, TaskbarItemProgressState.Normal));
                        }
                    }
                    else
                    {
                        // IsPaused takes Pause's return value, so the wrapper decides whether the
                        // run is now paused, and the taskbar state follows it.
                        IsPaused = _BatchRenderer.Pause();
                        Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.TaskbarItemProgressState,
                            IsPaused ? TaskbarItemProgressState.Paused : TaskbarItemProgressState.Normal));
                    }
                });
            }
        }
        public ICommand Stop
        {
            // Only asks for the stop; IsWorking and the taskbar are cleared later by the
            // UIEndProcess handler.
            get { return new RelayCommand(x => { _BatchRenderer.Stop(); }); }
        }
        public ICommand Reset
        {
            // The task manager's queue is reset before the renderer's own state.
            get { return new RelayCommand(x => { WCBatchTaskMgr.Instance.Reset(); _BatchRenderer.Reset(); }); }
        }
        public ICommand Delete
        {
            get { return new RelayCommand(x => { WCBatchTaskMgr.Instance.Delete(); }); }
        }
        public ICommand Refresh
        {
            get { return new RelayCommand(x => { WCBatchTaskMgr.Instance.Refresh(); }); }
        }
        public ICommand AddViews
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // A negative index, meaning no entry is selected, adds nothing.
                    if (ViewTypeIndex >= 0)
                        WCBatchTaskMgr.Instance.AddAllViews(_ViewTypes[ViewTypeIndex]);
                });
            }
        }
        /// <summary>
        /// Moves the first selected task one row up (-1) or down (+1); the command parameter is the
        /// step as text.
        /// </summary>
        public ICommand Move
        {
            get
            {
                return new RelayCommand(x =>
                {
                    WCBatchTaskData Selected = null;
                    // Only the first selected task in the list's order moves; any other selected
                    // task stays where it is.
                    foreach (WCBatchTaskData Task in Source)
                    {
                        if (Task.mSelected)
                        {
                            Selected = Task;
                            break;
                        }
                    }
                    if (Selected != null)
                        Selected.mIndexPosition = Selected.mIndexPosition + int.Parse((string)x);
                });
            }
        }
        public ICommand ShowResult
        {
            get
            {
                return new RelayCommand(x =>
                {
                    WCBatchTaskData Task = x as WCBatchTaskData;
                    // A task whose output file does not exist yet opens nothing.
                    if (Task != null && File.Exists(Task.mOutputFileLocation))
                        Process.Start(Task.mOutputFileLocation);
                });
            }
        }
        public ICommand Display
        {
            get { return new RelayCommand(x => { IsDisplayed = !IsDisplayed; }); }
        }
        public ICommand Help
        {
            get { return new RelayCommand(x => { AppManager.Instance.OpenWindowHelp(); IsMenuOpen = false; }); }
        }
        public ICommand About
        {
            get { return new RelayCommand(x => { IsMenuOpen = false; AppManager.Instance.OpenWindowAbout(); }); }
        }
        public ICommand Quit
        {
            // Closing the main window ends the program, since App sets ShutdownMode to
            // OnMainWindowClose.
            get { return new RelayCommand(x => { IsMenuOpen = false; Application.Current.MainWindow.Close(); }); }
        }

        #endregion

        #region Base Methods

        protected override void Init()
        {
            base.Init();

            // The fields are set directly, so these defaults raise no notifications during Init.
            _IsDisplayed = true;
            _NamingRuleIndex = -1;
            _Source = new ObservableCollection<WCBatchTaskData>();
            _BatchRenderer = new WCBatchRendererWrapper();
            // The wrapper is initialised before any engine event is subscribed, since the handlers
            // use it.
            _BatchRenderer.Init();

            // A reset replaces the collection instead of clearing it, and the setter's
            // notification rebinds the grid.
            WCBatchTaskMgr.Instance.UIResetBatchTaskData += () => Dispatch(() => Source = new ObservableCollection<WCBatchTaskData>());
            WCBatchTaskMgr.Instance.UIAddBatchTaskData += (WCBatchTaskData WCData) => Dispatch(() => Source.Add(WCData));
            // The end of a full send recomputes the naming rule once, after all the additions.
            WCBatchTaskMgr.Instance.UIEndBatchTaskData += () => Dispatch(() => RecalculateValues());
            WCBatchTaskMgr.Instance.UIRefreshBatchTaskData += (WCBatchTaskMgr.WEBatchManagerMsg inMsg, WCBatchTaskData WCData) => Dispatch(() => RefreshBatchTask(inMsg, WCData));
            WCBatchTaskMgr.Instance.UISendContainsString += (string ContainsString) => Dispatch(() => this.ContainsString = ContainsString);
            WCBatchTaskMgr.Instance.UISendProgression += (RenderProgress inProgressInfos) => Dispatch(() =>
            {
                Progression = inProgressInfos;
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.TaskbarItemProgressValue, inProgressInfos.mRenderPercentage));
            });
            // The bitmap handle is the renderer's and is freed after the call, so it is copied
            // here, on the calling thread.
            WCEngine.Instance.UIUpdateImage += (IntPtr bmp) =>
            {
                try
                {
                    BitmapSource Image = Imaging.CreateBitmapSourceFromHBitmap(bmp, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    // Freezing lets the bitmap built on the calling thread be used on the
                    // interface thread.
                    Image.Freeze();
                    // A handle that fails to convert is caught below and leaves the previous
                    // preview in place.
                    Dispatch(() => Preview = Image);
                }
                catch (Exception)
                {
                }
            };
            WCEngine.Instance.UIEndProcess += () => Dispatch(() =>
            {
                // The wrapper's flag is cleared here, so the next PlayPause starts a run instead
                // of pausing.
                _BatchRenderer.IsWorking = false;
                IsWorking = false;
                IsPaused = false;
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.TaskbarItemProgressState, TaskbarItemProgressState.None));
                AddLog("End of the batch");
            });

            // Called last, once every handler is subscribed, so the first contents of the queue
            // reach Source.
            WCBatchTaskMgr.Instance.Refresh();
        }

        #endregion

        #region Public Methods

        public void InitShortcut()
        {
            // A command without any shortcut shows an empty string.
            QuitString = GetShortcutString(@"Quit");
            HelpString = GetShortcutString(@"Help");
            PlayPauseString = GetShortcutString(@"PlayPause");
            StopString = GetShortcutString(@"Stop");
        }

        /// <summary>
        /// The render view draws into the main window, at the size given.
        /// </summary>
        public void InitializeHandler(IntPtr Handle, int Width, int Height)
        {
            _BatchRenderer.InitializeHandler(Handle, Width, Height);
        }

        /// <summary>
        /// Runs when the main window closes: a run still going is stopped.
        /// </summary>
        public void CloseTest()
        {
            // Stop is only requested; closing does not wait for UIEndProcess.
            if (_BatchRenderer.IsWorking)
            {
                _BatchRenderer.Stop();
            }
        }

        #endregion

        #region Private Methods

        private static void Dispatch(Action Action)
        {
            DispatcherHelper.LaunchDispatcherAction(Action, true);
        }

        /// <summary>
        /// Applies one message of the task manager: a new task is appended, a deleted one removed,
        /// any other change copied onto the task with the same ID.
        /// </summary>
        private void RefreshBatchTask(WCBatchTaskMgr.WEBatchManagerMsg inMsg, WCBatchTaskData WCData)
        {
            if (inMsg == WCBatchTaskMgr.WEBatchManagerMsg.kNewElement)
            {
                // A new element is appended without checking for its ID in Source.
                Source.Add(WCData);
            }
            else
            {
                // A linear search by mID; only the first match is changed, and with no match
                // nothing in Source changes, though the log and recalculation below still run.
                for (int i = 0; i < Source.Count; i++)
                {
                    if (Source[i].mID == WCData.mID)
                    {
                        if (inMsg == WCBatchTaskMgr.WEBatchManagerMsg.kElementDeleted)
                            Source.RemoveAt(i);
                        else
                            Source[i].Update(WCData);
                        break;
                    }
                }
            }

            if (inMsg == WCBatchTaskMgr.WEBatchManagerMsg.kStatusChanged)
            {
                // The log line uses the values the message carries, such as the name, the new
                // state and the report message.
                AddLog(string.Format("{0}: {1} {2}", WCData.mName, WCData.mState, WCData.mReportMessage));
            }
            // Recomputed after every message, since an update may change a task's selection or
            // rule.
            RecalculateValues();
        }

        /// <summary>
        /// Shows the naming rule shared by the selected tasks, or none when they differ.
        /// </summary>
        private void RecalculateValues()
        {
            _UpdateInProgress = true;
            int Rule = -1;
            bool First = true;
            foreach (WCBatchTaskData Task in Source)
            {
                if (Task.mSelected)
                {
                    // Selected rules 1 and 1 give 1; 1 then 0 give -1; once -1, the rule stays -1
                    // for the remaining tasks, and with no task selected it stays -1.
                    Rule = First || Rule == (int)Task.mNamingRules ? (int)Task.mNamingRules : -1;
                    First = false;
                }
            }
            // The setter runs with _UpdateInProgress true, so the value is shown but not applied.
            NamingRuleIndex = Rule;
            _UpdateInProgress = false;
        }

        private void AddLog(string Line)
        {
            // Each call rebuilds the whole text with one more line, stamped with the current
            // culture's long time pattern, such as "14:03:27 End of the batch".
            Log = string.Format("{0}{1} {2}\r\n", Log, DateTime.Now.ToString("T"), Line);
        }

        /// <summary>
        /// The primary shortcut, else the secondary, else an empty string.
        /// </summary>
        private string GetShortcutString(string Method)
        {
            BatchShortcut SH = BatchShortcutMgr.GetShortCut(Method);
            // Returns an empty string when the name has no shortcut entry or both keys are empty.
            if (SH != null)
            {
                if (!SH.Primary.Equals(ShortcutKey.Empty))
                    return SH.Primary.ToString();
                else if (!SH.Secondary.Equals(ShortcutKey.Empty))
                    return SH.Secondary.ToString();
            }
            return String.Empty;
        }

        #endregion
    }
}
