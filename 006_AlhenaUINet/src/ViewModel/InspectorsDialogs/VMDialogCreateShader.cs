/*
 * Acts as the view model for a dialog that builds a shader, mirroring the fields of a
 * WCCreateShaderContainer supplied by the engine's sub-inspector. Initialise subscribes to the
 * sub-inspector's UIUpdateCreateShaderParam event. When that event arrives with an open container,
 * the handler stores it, calls OnPropertyChanged and then opens the dialog. Every getter reads
 * from the stored container's Data and falls back to a neutral value while none is stored. Setters
 * forward user edits back through SetParam with one action code per field, and the browse and save
 * commands route their chosen paths through those same setters or through SetShaderUrl.
 */
using Renderer;
using WCTools;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using AlhenaUINet.Wrapper;
using WindowsStyle.Commands;
using WindowsStyle.EventCommunication;
using WindowsStyle.Tools;
using System.IO;
using System.Windows;

namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
    /// <summary>
    /// Holds no copy of the shader values: the container's Data is the single source, so a value
    /// set here shows only what that Data holds when the getter next runs.
    /// </summary>
    public class VMDialogCreateShader : VMBaseDialog
    {
        /// <summary>
        /// Stays null until the first update event with mIsOpen set, and is nulled again by
        /// Dispose. Getters test it, but setters call SetParam on it without a test, so they rely
        /// on the update handler having run first.
        /// </summary>
        private WCCreateShaderContainer _NContainer = null;

        public bool SaveState
        {
            // Read-only flag; false while no container is stored.
            get { return (_NContainer != null ) ? _NContainer.Data.mSaveState : false; }
        }

        public string ShaderTextOne
        {
            get { return (_NContainer != null) ? _NContainer.Data.mShaderTextOne : ""; }
            // The value is sent with the kChangeCSTitle action. The getter reads mShaderTextOne
            // from the container data, so the text shown depends on that data, not on the value
            // just assigned.
            set { if (!_UpdateInProgress)  _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSTitle, value); }
        }
        public string ShaderTextTwo
        {
            // Read-only counterpart with no action code; it only reflects mShaderTextTwo.
            get { return (_NContainer != null) ? _NContainer.Data.mShaderTextTwo : ""; }
        }

        public string MainPreviewURL
        {
            get { return (_NContainer != null) ? _NContainer.Data.mMainPreviewURL : ""; }
            // Like every writable property here, the write is dropped while _UpdateInProgress is
            // true. This keeps values pushed back by bindings during a container refresh from
            // being sent to the engine as fresh edits.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSMainPreview, value); }
        }

        public BitmapImage MainPreview
        {
            // Converts mMainPreview on every read, so each binding refresh gets a newly converted
            // image; with no container an empty bitmap is returned instead.
            get { return (_NContainer == null) ? ImageTools.GetEmptyBitmapImage() : ImageTools.ConvertToBitmapImage(_NContainer.Data.mMainPreview); }
            // The empty setter lets a two-way binding write without error; the written value is
            // discarded.
            set { }
        }

        public bool PreviewHasChanged
        {
            // Read-only; false while no container is stored.
            get { return (_NContainer != null) ? _NContainer.Data.mPreviewHasChanged : false; }
        }


        public string DiffusePreview
        {
            get { return (_NContainer != null) ? _NContainer.Data.mDiffusePreview : ""; }
            // Holds a path string, not an image; DiffuseCmd assigns the file picked in the open
            // dialog here, which sends kChangeCSDiffusePreview.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSDiffusePreview, value); }
        }

        public BitmapImage MainDiffuse
        {
            // Read-only image built from mMainDiffuse on every read, with an empty bitmap while no
            // container is stored.
            get { return (_NContainer == null) ? ImageTools.GetEmptyBitmapImage() : ImageTools.ConvertToBitmapImage(_NContainer.Data.mMainDiffuse); }
        }


        public string BumpPreview
        {
            get { return (_NContainer != null) ? _NContainer.Data.mBumpPreview : ""; }
            // Set by BumpCmd after a file is picked; sends kChangeCSBumpPreview.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSBumpPreview, value); }
        }

        public string NormalPreview
        {
            get { return (_NContainer != null) ? _NContainer.Data.mNormalPreview : ""; }
            // Set by NormalCmd; sends kChangeCSNormalPreview.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSNormalPreview, value); }
        }

        public string ReflectionPreview
        {
            get { return (_NContainer != null) ? _NContainer.Data.mReflectionPreview : ""; }
            // Set by ReflectionCmd; sends kChangeCSReflectionPreview.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSReflectionPreview, value); }
        }

        public string ShininessPreview
        {
            get { return (_NContainer != null) ? _NContainer.Data.mShininessPreview : ""; }
            // Set by ShininessCmd; sends kChangeCSShininessPreview.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSShininessPreview, value); }
        }

        public string AlphaPreview
        {
            get { return (_NContainer != null) ? _NContainer.Data.mAlphaPreview : ""; }
            // Set by AlphaCmd; sends kChangeCSAlphaPreview.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSAlphaPreview, value); }
        }

        public string ReliefPreview
        {
            get { return (_NContainer != null) ? _NContainer.Data.mReliefPreview : ""; }
            // Set by ReliefCmd; sends kChangeCSReliefPreview.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSReliefPreview, value); }
        }


        public bool MirrorVBox
        {
            get { return (_NContainer != null) ? _NContainer.Data.mMirrorVBox : false; }
            // Check-box state sent with kChangeCSMirrorVBox; reads false while no container is
            // stored.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSMirrorVBox, value); }
        }

        public bool MirrorHBox
        {
            get { return (_NContainer != null) ? _NContainer.Data.mMirrorHBox : false; }
            // Sent with kChangeCSMirrorHBox.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSMirrorHBox, value); }
        }

        /// <summary>
        /// The slider bounds are read-only and come only from the container. For example, with no
        /// container stored, BumpSliderMin, BumpSliderMax and BumpSliderValue all read 0.
        /// </summary>
        public double BumpSliderMin
        {
            get { return (_NContainer != null) ? _NContainer.Data.mBumpSliderMin : 0; }
        }
        public double BumpSliderMax
        {
            get { return (_NContainer != null) ? _NContainer.Data.mBumpSliderMax : 0; }
        }
        public double BumpSliderValue
        {
            get { return (_NContainer != null) ? _NContainer.Data.mBumpSliderValue : 0; }
            // Moving the slider sends kChangeCSBumpSlider. The text-box value below has its own
            // action code, so the two controls are kept in step only through the container data.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSBumpSlider, value); }
        }
        public double BumpMinEdit
        {
            get { return (_NContainer != null) ? _NContainer.Data.mBumpMinEdit : 0; }
            // Editing the lower bound sends kChangeCSBumpMinEdit. BumpSliderMin has no setter, so
            // any new bound reaches the slider only through the container data on a later update.
            set { if (!_UpdateInProgress)  _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSBumpMinEdit, value); }
        }
        public double BumpMaxEdit
        {
            get { return (_NContainer != null) ? _NContainer.Data.mBumpMaxEdit : 0; }
            // Upper bound edit; sends kChangeCSBumpMaxEdit.
            set { if (!_UpdateInProgress)  _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSBumpMaxEdit, value); }
        }
        public double BumpValueEdit
        {
            get { return (_NContainer != null) ? _NContainer.Data.mBumpValueEdit : 0; }
            // Typed value; sends kChangeCSBumpValueEdit.
            set { if (!_UpdateInProgress)  _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSBumpValueEdit, value); }
        }

        public double NormalSliderMin
        {
            // Same slider-and-edit layout as the bump group: bounds are read-only.
            get { return (_NContainer != null) ? _NContainer.Data.mNormalSliderMin : 0; }
        }
        public double NormalSliderMax
        {
            get { return (_NContainer != null) ? _NContainer.Data.mNormalSliderMax : 0; }
        }
        public double NormalSliderValue
        {
            get { return (_NContainer != null) ? _NContainer.Data.mNormalSliderValue : 0; }
            // Sends kChangeCSNormalSlider.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSNormalSlider, value); }
        }
        public double NormalMinEdit
        {
            get { return (_NContainer != null) ? _NContainer.Data.mNormalMinEdit : 0; }
            // Sends kChangeCSNormalMinEdit.
            set { if (!_UpdateInProgress)  _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSNormalMinEdit, value); }
        }
        public double NormalMaxEdit
        {
            get { return (_NContainer != null) ? _NContainer.Data.mNormalMaxEdit : 0; }
            // Sends kChangeCSNormalMaxEdit.
            set { if (!_UpdateInProgress)  _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSNormalMaxEdit, value); }
        }
        public double NormalValueEdit
        {
            get { return (_NContainer != null) ? _NContainer.Data.mNormalValueEdit : 0; }
            // Sends kChangeCSNormalValueEdit.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSNormalValueEdit, value); }
        }

        public double ReflectionSliderMin
        {
            // Reflection group, laid out as the bump group.
            get { return (_NContainer != null) ? _NContainer.Data.mReflectionSliderMin : 0; }
        }
        public double ReflectionSliderMax
        {
            get { return (_NContainer != null) ? _NContainer.Data.mReflectionSliderMax : 0; }
        }
        public double ReflectionSliderValue
        {
            get { return (_NContainer != null) ? _NContainer.Data.mReflectionSliderValue : 0; }
            // Sends kChangeCSReflectionSlider.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSReflectionSlider, value); }
        }

        public double ReflectionMinEdit
        {
            get { return (_NContainer != null) ? _NContainer.Data.mReflectionMinEdit : 0; }
            // Sends kChangeCSReflectionMinEdit.
            set { if (!_UpdateInProgress)  _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSReflectionMinEdit, value); }
        }
        public double ReflectionMaxEdit
        {
            get { return (_NContainer != null) ? _NContainer.Data.mReflectionMaxEdit : 0; }
            // Sends kChangeCSReflectionMaxEdit.
            set { if (!_UpdateInProgress)  _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSReflectionMaxEdit, value); }
        }
        public double ReflectionValueEdit
        {
            get { return (_NContainer != null) ? _NContainer.Data.mReflectionValueEdit : 0; }
            // Sends kChangeCSReflectionValueEdit.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSReflectionValueEdit, value); }
        }

        public double ShininessSliderMin
        {
            // Shininess group, same layout.
            get { return (_NContainer != null) ? _NContainer.Data.mShininessSliderMin : 0; }
        }
        public double ShininessSliderMax
        {
            get { return (_NContainer != null) ? _NContainer.Data.mShininessSliderMax : 0; }
        }
        public double ShininessSliderValue
        {
            get { return (_NContainer != null) ? _NContainer.Data.mShininessSliderValue : 0; }
            // Sends kChangeCSShininessSlider.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSShininessSlider, value); }
        }
        public double ShininessMinEdit
        {
            get { return (_NContainer != null) ? _NContainer.Data.mShininessMinEdit : 0; }
            // Sends kChangeCSShininessMinEdit.
            set { if (!_UpdateInProgress)  _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSShininessMinEdit, value); }
        }
        public double ShininessMaxEdit
        {
            get { return (_NContainer != null) ? _NContainer.Data.mShininessMaxEdit : 0; }
            // Sends kChangeCSShininessMaxEdit.
            set { if (!_UpdateInProgress)  _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSShininessMaxEdit, value); }
        }
        public double ShininessValueEdit
        {
            get { return (_NContainer != null) ? _NContainer.Data.mShininessValueEdit : 0; }
            // Sends kChangeCSShininessValueEdit.
            set { if (!_UpdateInProgress)  _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSShininessValueEdit, value); }
        }

        public double MainWidthEdit
        {
            get { return (_NContainer != null) ? _NContainer.Data.mMainWidthEdit : 0; }
            // Width for the main map; sends kChangeCSMainWidthEdit.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSMainWidthEdit, value); }
        }
        public double DiffuseWidthEdit
        {
            get { return (_NContainer != null) ? _NContainer.Data.mDiffuseWidthEdit : 0; }
            // Width for the diffuse map; sends kChangeCSDiffuseWidthEdit.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSDiffuseWidthEdit, value); }
        }

        public double ReflectionLimitEdit
        {
            // Read-only; no action code is sent from this view model for it.
            get { return (_NContainer != null) ? _NContainer.Data.mReflectionLimitEdit : 0; }
        }

        public  bool AddFresnelEffect
        {
            get { return (_NContainer != null) ? _NContainer.Data.mAddFresnelEffect : false; }
            // Sends kChangeCSAddFresnelEffect.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSAddFresnelEffect, value); }
        }

        public bool FlipVBox
        {
            get { return (_NContainer != null) ? _NContainer.Data.mFlipVBox : false; }
            // Sends kChangeCSFlipVBox.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSFlipVBox, value); }
        }
        public bool FlipHBox
        {
            get { return (_NContainer != null) ? _NContainer.Data.mFlipHBox : false; }
            // Sends kChangeCSFlipHBox.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSFlipHBox, value); }
        }
        public bool UVMappingBox
        {
            get { return (_NContainer != null) ? _NContainer.Data.mUVMappingBox : false; }
            // Sends kChangeCSUVMappingBox.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSUVMappingBox, value); }
        }

        public bool UVMappingBoxState
        {
            get { return (_NContainer != null) ? _NContainer.Data.mUVMappingBoxState : false; }
            // The empty setter lets a binding write without error, but only the container data
            // decides the value read back.
            set { }
        }

        public bool ReliefState
        {
            get { return (_NContainer != null) ? _NContainer.Data.mReliefState : false; }
            // Like UVMappingBoxState, writes are discarded and the value comes only from the
            // container.
            set { }
        }

        public double ReliefSliderMin
        {
            // Relief group, same layout as the bump group.
            get { return (_NContainer != null) ? _NContainer.Data.mReliefSliderMin : 0; }
        }
        public double ReliefSliderMax
        {
            get { return (_NContainer != null) ? _NContainer.Data.mReliefSliderMax : 0; }
        }
        public double ReliefSliderValue
        {
            get { return (_NContainer != null) ? _NContainer.Data.mReliefSliderValue : 0; }
            // Sends kChangeCSReliefSlider.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSReliefSlider, value); }
        }
        public double ReliefMinEdit
        {
            get { return (_NContainer != null) ? _NContainer.Data.mReliefMinEdit : 0; }
            // Sends kChangeCSReliefMinEdit.
            set { if (!_UpdateInProgress)  _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSReliefMinEdit, value); }
        }
        public double ReliefMaxEdit
        {
            get { return (_NContainer != null) ? _NContainer.Data.mReliefMaxEdit : 0; }
            // Sends kChangeCSReliefMaxEdit.
            set { if (!_UpdateInProgress)  _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSReliefMaxEdit, value); }
        }
        public double ReliefValueEdit
        {
            get { return (_NContainer != null) ? _NContainer.Data.mReliefValueEdit : 0; }
            // Sends kChangeCSReliefValueEdit.
            set { if (!_UpdateInProgress) _NContainer.SetParam(CreateShaderData.WECreateShaderAction.kChangeCSReliefValueEdit, value); }
        }


        public ICommand HelpClick
        {
            get
            {
                // A new RelayCommand is built on every read of the property; the same holds for
                // every command below.
                return new RelayCommand(x => AppManager.Instance.LaunchHelp(WHelpType.CreateShaderDialog));
            }
        }

        public ICommand SaveAsClick
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // Default target: a file named "Shader" followed by the shader extension
                    // constant, placed in the user's Personal folder.
                    string path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Shader" + PluginManager.ArtlantisExtension5Shader);
                    // A path already stored in the container replaces the default, so saving again
                    // starts from the last file used.
                    if (!string.IsNullOrEmpty(_NContainer.Data.mShaderPath))
                        path = _NContainer.Data.mShaderPath;

                    bool ok = true;
                    // An empty result means the save dialog was dismissed, and nothing further
                    // happens.
                    string mac = WindowDialogTools.GetSaveFileDialog(PluginManager.Artlantis5Shader, PluginManager.ArtlantisExtension5Shader, path, false);
                    if (!string.IsNullOrEmpty(mac))
                    {
                        // Overwrite check: any answer other than yes leaves ok false, so an
                        // existing file is replaced only after explicit confirmation.
                        if (File.Exists(mac))
                        {
                            Engine.WEAlertAnswer answer = AppManager.Instance.Alert(Engine.WEAlertType.eTypeYesNo, Engine.Instance.GetPlatformStringMediaAlreadyExists(mac), string.Empty, null);
                            if (answer != Engine.WEAlertAnswer.eAnswerYes)
                                ok = false;
                        }

                        if (ok)
                        {
                            // The chosen path goes to the container first. Setting IsOpen to false
                            // then publishes BlockPreviewDrop with false, and only after that is
                            // the sub-inspector closed with eOK.
                            _NContainer.SetShaderUrl(mac);

                            IsOpen = false;
                            Engine.Instance.WSubInspector.Close(SubInspector.SubInspectorType.CreateShader, SubInspector.WEDialogClosingAction.eOK);
                        }
                    }

                });
            }
        }

        public ICommand MainCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // Each browse command follows this pattern. It asks for an image file, and an
                    // empty result is ignored. Assigning through the property rather than the
                    // field means the _UpdateInProgress guard applies and the matching SetParam
                    // action is sent.
                    string pathMask = WindowDialogTools.GetOpenFileDialog(ExtensionTool.GetImageExtensionIn(true, true));
                    if (!string.IsNullOrEmpty(pathMask))
                        MainPreviewURL = pathMask;
                });
            }
        }

        public ICommand DiffuseCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    string pathMask = WindowDialogTools.GetOpenFileDialog(ExtensionTool.GetImageExtensionIn(true, true));
                    // Sends the picked path through DiffusePreview.
                    if (!string.IsNullOrEmpty(pathMask))
                        DiffusePreview = pathMask;
                });
            }
        }

        public ICommand BumpCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    string pathMask = WindowDialogTools.GetOpenFileDialog(ExtensionTool.GetImageExtensionIn(true, true));
                    // Sends the picked path through BumpPreview.
                    if (!string.IsNullOrEmpty(pathMask))
                        BumpPreview = pathMask;
                });
            }
        }
        public ICommand NormalCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    string pathMask = WindowDialogTools.GetOpenFileDialog(ExtensionTool.GetImageExtensionIn(true, true));
                    // Sends the picked path through NormalPreview.
                    if (!string.IsNullOrEmpty(pathMask))
                        NormalPreview = pathMask;
                });
            }
        }
        public ICommand ReflectionCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    string pathMask = WindowDialogTools.GetOpenFileDialog(ExtensionTool.GetImageExtensionIn(true, true));
                    // Sends the picked path through ReflectionPreview.
                    if (!string.IsNullOrEmpty(pathMask))
                        ReflectionPreview = pathMask;
                });
            }
        }
        public ICommand ShininessCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    string pathMask = WindowDialogTools.GetOpenFileDialog(ExtensionTool.GetImageExtensionIn(true, true));
                    // Sends the picked path through ShininessPreview.
                    if (!string.IsNullOrEmpty(pathMask))
                        ShininessPreview = pathMask;
                });
            }
        }
        public ICommand AlphaCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    string pathMask = WindowDialogTools.GetOpenFileDialog(ExtensionTool.GetImageExtensionIn(true, true));
                    // Sends the picked path through AlphaPreview.
                    if (!string.IsNullOrEmpty(pathMask))
                        AlphaPreview = pathMask;
                });
            }
        }
        public ICommand ReliefCmd
        {
            get
            {
                return new RelayCommand(x =>
                {
                    string pathMask = WindowDialogTools.GetOpenFileDialog(ExtensionTool.GetImageExtensionIn(true, true));
                    // Sends the picked path through ReliefPreview.
                    if (!string.IsNullOrEmpty(pathMask))
                        ReliefPreview = pathMask;
                });
            }
        }


        /// <summary>
        /// Every assignment, including one that repeats the current value, publishes
        /// BlockPreviewDrop.
        /// </summary>
        public override bool IsOpen
        {
            get { return base.IsOpen; }
            set 
            { 
                base.IsOpen = value;
                // Publishes after the base setter so the message carries the state just stored:
                // true while the dialog is open, false once it closes.
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.BlockPreviewDrop, null, IsOpen));

            }
        }

        public override void Initialise()
        {
            base.Initialise();
            // Tags this dialog with the CreateShader sub-inspector type once the base setup has
            // run.
            _InspectorType = SubInspector.SubInspectorType.CreateShader;

            // After this, container updates for the create-shader dialog reach
            // WSubInspector_UIUpdateCreateShaderParam.
            Engine.Instance.WSubInspector.UIUpdateCreateShaderParam += new SubInspector.UpdateCreateShaderParamHandler(WSubInspector_UIUpdateCreateShaderParam);
        }

        public override void Dispose()
        {
            base.Dispose();
            // With the container cleared, every getter falls back to its neutral value.
            _NContainer = null;
            // Removal works with a new delegate instance because delegates compare equal by target
            // and method.
            Engine.Instance.WSubInspector.UIUpdateCreateShaderParam -= new SubInspector.UpdateCreateShaderParamHandler(WSubInspector_UIUpdateCreateShaderParam);
        }

        private void WSubInspector_UIUpdateCreateShaderParam(WCCreateShaderContainer Container)
        {
            // Updates whose container is not open are ignored entirely; they neither refresh the
            // values nor close the dialog.
            if (Container.mIsOpen)
            {
                // Blocks the setters while bindings re-read, so values echoed back during the
                // refresh are not sent out as edits.
                _UpdateInProgress = true;

                _NContainer = Container;
                // The parameterless OnPropertyChanged call is the only refresh made here; it runs
                // after the new container is stored so getters read from it.
                OnPropertyChanged();

                _UpdateInProgress = false;

                // Opened only after the guard is cleared, which also publishes BlockPreviewDrop
                // with true.
                IsOpen = true;
            }
        }


    }
}
