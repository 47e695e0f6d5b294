/*
 * View model for the export-as-object window. The Loaded command subscribes three document events,
 * fills the object-type and light-group lists, and proposes a file path beside the current
 * document. OkCmd checks the path, runs WDocument.ExportAsObject on a BackgroundWorker and closes
 * the window at once. While the export runs, the initialise, progress and terminate events drive a
 * ProgressWindow on the UI thread, and that window disables the main window. The three handlers
 * are removed either in the worker's completion handler or in CancelCmd.
 */
using System;
using System.Windows.Input;
using System.Collections;
using System.ComponentModel;
using System.IO;

using WindowsStyle.Commands;
using WindowsStyle.UControls;
using WindowsStyle.EventCommunication;
using WindowsStyle.Tools;

using AlhenaUINet.Wrapper;
using Renderer;
using static Renderer.Engine;
using static Renderer.Document;

namespace AlhenaUINet.ViewModel.Windows
{
    public class VMWindowExportAsObject : VMBase
    {
        WEObjectPlacement _ObjectPlacement;
        ProgressWindow _WProgress;

        int _LightListIndex;
        ArrayList _LightList;
        public ArrayList ObjectTypeList
        {
            get { return _ObjectTypeList; }
        }
        public int ObjectTypeListIndex
        {
            // The int index is cast straight to WEObjectType, so list positions must match the
            // enum's values. LightListEnabled is raised again because it depends on this field.
            get { return (int)_ObjectTypeListIndex; }
            set
            {
                // While _UpdateInProgress is set, the new value is dropped, but the change
                // notification still fires, so a bound control reads back and shows the stored
                // value.
                if (_UpdateInProgress == false)
                    _ObjectTypeListIndex = (WEObjectType)value;

                OnPropertyChanged("ObjectTypeListIndex");
                OnPropertyChanged("LightListEnabled");
            }
        }

        /// <summary>
        /// True only for k3DLightObject. OkCmd likewise sends the light-group index only for that
        /// type.
        /// </summary>
        public bool LightListEnabled { get { return _ObjectTypeListIndex == WEObjectType.k3DLightObject; } }
        WEObjectType _ObjectTypeListIndex;
        ArrayList _ObjectTypeList;
        public ArrayList LightList
        {
            get { return _LightList; }
        }
        public int LightListIndex
        {
            get { return _LightListIndex; }
            set
            {
                if (_UpdateInProgress == false)
                    _LightListIndex = value;

                OnPropertyChanged("LightListIndex");
            }
        }
        public WEObjectPlacement ObjectPlacement
        {
            get { return _ObjectPlacement; }
            set
            {
                if (_UpdateInProgress == false)
                    _ObjectPlacement = value;

                OnPropertyChanged("ObjectPlacement");
            }
        }

        string _FilePath;
        public string FilePath
        {
            get
            {
                return _FilePath;
            }
            set
            {
                _FilePath = value;
                OnPropertyChanged("FilePath");
            }
        }

        public ICommand HelpCmd { get { return new RelayCommand(x => { AppManager.Instance.LaunchHelp(WHelpType.Idd_HelpExportObject); }); } }

        public ICommand Loaded { get { return new RelayCommand(x =>
            {
                Engine.Instance.WDocument.UIInitialiseFileConversionInterface += WDocument_UIInitialiseFileConversionInterface;
                Engine.Instance.WDocument.UIProgressFileConversionInterface += WDocument_UIProgressFileConversionInterface;
                Engine.Instance.WDocument.UITerminateFileConversionInterface += WDocument_UITerminateFileConversionInterface;

                // ConstructObjectTypeList fills _ObjectTypeList by reference. The index is then
                // written to the field directly, skipping the _UpdateInProgress check, before both
                // are announced.
                Engine.Instance.WDocument.ConstructObjectTypeList(ref _ObjectTypeList);
                _ObjectTypeListIndex = WEObjectType.k3DObject;
                OnPropertyChanged("ObjectTypeListIndex");
                OnPropertyChanged("ObjectTypeList");

                // GetLightGroup supplies both the list and the selected index by reference.
                Engine.Instance.WDocument.GetLightGroup(ref _LightList, ref _LightListIndex);
                OnPropertyChanged("LightListIndex");
                OnPropertyChanged("LightList");

                // The default path is the current document path with its extension replaced by the
                // object extension, so a folder/scene.ext document proposes folder/scene with the
                // object extension.
                FilePath = Path.ChangeExtension(AppManager.Instance.CurrentDocumentPath, PluginManager.ArtlantisExtension5Object);
            });
            }
        }

        /// <summary>
        /// Runs through DispatcherHelper so the progress window and the main window are touched on
        /// the UI thread. With no progress window open nothing happens, so a later call after the
        /// window has closed does nothing.
        /// </summary>
        void WDocument_UITerminateFileConversionInterface()
        {
            DispatcherHelper.LaunchDispatcherAction(new Action(() =>
                {
                    if (_WProgress != null)
                    {
                        _WProgress.Close();
                        _WProgress = null;
                        
                        //Unlock main window
                        if (System.Windows.Application.Current.MainWindow != null)
                            System.Windows.Application.Current.MainWindow.IsEnabled = true;

                        Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowClose));
                    }
                }));

           
        }

        /// <summary>
        /// Updates that arrive before the initialise event, or after termination, find no window
        /// and are dropped.
        /// </summary>
        void WDocument_UIProgressFileConversionInterface(double progressValue, string informativeMessage)
        {
            DispatcherHelper.LaunchDispatcherAction(new Action(() =>
                {
                    if (_WProgress != null)
                    {
                        _WProgress.Value = progressValue;
                        _WProgress.Description = informativeMessage;
                    }
                }));
        }

        /// <summary>
        /// Creates the progress window, owned by and centred on the main window, and disables the
        /// main window until the terminate handler re-enables it. The ModalWindowOpen message sent
        /// here pairs with the ModalWindowClose sent on termination.
        /// </summary>
        void WDocument_UIInitialiseFileConversionInterface()
        {
            DispatcherHelper.LaunchDispatcherAction(new Action(() =>
            {
                _WProgress = new ProgressWindow();
                _WProgress.Title = Engine.Instance.GetPlatformString("str_Label_Progress_Saving");
                
                //Lock main window
                if (System.Windows.Application.Current.MainWindow != null)
                {
                    ((System.Windows.Window) _WProgress).Owner = System.Windows.Application.Current.MainWindow;
                    _WProgress.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    System.Windows.Application.Current.MainWindow.IsEnabled = false;
                }

                
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.ModalWindowOpen));
                
                ((System.Windows.Window) _WProgress).Show();
                })); 
        }
        public ICommand OpenFile { get { return new RelayCommand(x => { GetFilePath(); }); } }
        void GetFilePath()
        {
            // An empty or null result from the save dialog leaves FilePath unchanged.
            String NewFilePath = String.Empty;
            NewFilePath = WindowDialogTools.GetSaveFileDialog(PluginManager.Artlantis5Object, PluginManager.ArtlantisExtension5Object, FilePath,false);
            if(!String.IsNullOrEmpty(NewFilePath))
                FilePath = NewFilePath;
        }

        public ICommand OkCmd {get {return new RelayCommand(x=>{
        if (CheckFilePath(FilePath))
            {
                
                // The light-group index is sent only for light objects, otherwise -1. For example,
                // type k3DBillboard sends -1 with the billboard flag true and the plant flag
                // false, while k3DLightObject with LightListIndex 2 sends 2.
                int SendLightListIndex = LightListIndex;
                if (_ObjectTypeListIndex != WEObjectType.k3DLightObject)
                {
                    SendLightListIndex = -1;
                }

                BackgroundWorker Worker = new BackgroundWorker();
                // The lambda reads FilePath and ObjectPlacement when the worker runs, and the
                // export call blocks the background thread rather than the UI.
                Worker.DoWork += (sender, e) =>
                {
                    LogTools.Write(String.Format("Try to Save: {0}", FilePath));
                    Engine.Instance.WDocument.ExportAsObject(FilePath, ObjectPlacement, SendLightListIndex, _ObjectTypeListIndex == WEObjectType.k3DBillboard, _ObjectTypeListIndex == WEObjectType.k3DPlant);
                };
                // Removes the three document handlers. On failure it also calls the terminate
                // handler itself, so an open progress window closes and the main window is
                // re-enabled even if the document never raised termination.
                Worker.RunWorkerCompleted += (sender, e) =>
                    {
                        Engine.Instance.WDocument.UIInitialiseFileConversionInterface -= WDocument_UIInitialiseFileConversionInterface;
                        Engine.Instance.WDocument.UIProgressFileConversionInterface -= WDocument_UIProgressFileConversionInterface;
                        Engine.Instance.WDocument.UITerminateFileConversionInterface -= WDocument_UITerminateFileConversionInterface;
                        if (e.Error != null)
                        {
                            LogTools.Write(String.Format("Save Failed: {0}", e.Error.Message));
                            WDocument_UITerminateFileConversionInterface();
                        }
                        else
                            LogTools.Write("Save Completed!");
                    };
                Worker.RunWorkerAsync();
                // The export window closes right after the worker starts, so progress is shown
                // only through the ProgressWindow.
                AppManager.Instance.CloseWindow(AppManager.WEWindowType.ExportAsObject);
            }
        });
    }
}
        /// <summary>
        /// Returns false when the wrapper's path check against the object format fails, or when the
        /// file already exists and the user gives any answer other than Yes to the overwrite alert.
        /// </summary>
        bool CheckFilePath(string FilePath)
        {
            if (!AlhenaUINet.Wrapper.CheckFilePath.Check(FilePath, PluginManager.Artlantis5Object))
            {
                return false;
            }

            if (File.Exists(FilePath))
            {
                WEAlertAnswer Answer = AppManager.Instance.Alert(WEAlertType.eTypeYesNo, Engine.Instance.GetPlatformStringMediaAlreadyExists(FilePath), string.Empty);
                if (Answer != WEAlertAnswer.eAnswerYes)
                {
                    return false;
                }
            }

            return true;
        }
        public ICommand CancelCmd { get { return new RelayCommand(x =>
        {
            // Removes the handlers attached by Loaded before closing, since no export will follow
            // to remove them.
            Engine.Instance.WDocument.UIInitialiseFileConversionInterface -= WDocument_UIInitialiseFileConversionInterface;
            Engine.Instance.WDocument.UIProgressFileConversionInterface -= WDocument_UIProgressFileConversionInterface;
            Engine.Instance.WDocument.UITerminateFileConversionInterface -= WDocument_UITerminateFileConversionInterface;

            AppManager.Instance.CloseWindow(AppManager.WEWindowType.ExportAsObject);
        }); } }
    }
}
