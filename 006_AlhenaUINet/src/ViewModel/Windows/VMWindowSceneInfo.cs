/*
 * Exposes the renderer's model-info data (position, relative rotation, size, origin, scene counts
 * and anchor flags) to WPF bindings for the scene-information window. Data arrives only through
 * the WSubInspector UIUpdateModelInfoDialogParam event, which Initialise subscribes and Dispose
 * unsubscribes. Its handler swaps in the new container and raises change notification. Editable
 * setters write straight into the container's Data, then call ValidateChange with the action
 * naming that field. Commands forward anchor-point requests to the container, or close the
 * ModelInfo sub-inspector together with the SceneInfo window.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Input;

using WindowsStyle.Commands;
using AlhenaUINet.Wrapper;
using Renderer;
using static Renderer.SubInspector;
using static Renderer.ModelInfoDialogData;


/* SceneInfoDialog Toolbox Render Viewmodel */


namespace AlhenaUINet.ViewModel.Windows
{
	/// <summary>
	/// WindowSceneInfo.BeforeClosedAnimation disposes this view model when the window's DataContext
	/// is an ObjectDataProvider whose Data is this instance.
	/// </summary>
	public class VMWindowSceneInfo : VMBase
	{
        /// <summary>
        /// Latest container pushed by the sub-inspector event, null before the first update and
        /// after Dispose, which is why the getters test it first.
        /// </summary>
        private WCModelInfoDialogContainer _MIDContainer;

        #region Public Properties

        /// <summary>
        /// Every editable property follows one pattern: the setter returns early while an update is
        /// in progress, so values pushed back during a refresh are not re-sent. Otherwise it stores
        /// the value in Data and reports the matching action; setting 2.5 here stores mPositionX =
        /// 2.5 and calls ValidateChange(kChangeModelPositionX).
        /// </summary>
        public double PositionX
        {
            get
            {   if(_MIDContainer == null) return 0.0f;
                return _MIDContainer.Data.mPositionX;   
            }
            set
            {   if(_UpdateInProgress == true) return;
                _MIDContainer.Data.mPositionX = value;   
                _MIDContainer.ValidateChange(WEModelInfoAction.kChangeModelPositionX);
            }
        }
        public double PositionY
        {
            get
            {   if(_MIDContainer == null) return 0.0f;
                return _MIDContainer.Data.mPositionY;   
            }
            set
            {   if(_UpdateInProgress == true) return;
                _MIDContainer.Data.mPositionY = value;   
                _MIDContainer.ValidateChange(WEModelInfoAction.kChangeModelPositionY);
            }
        }
        public double PositionZ
        {
            get
            {   if(_MIDContainer == null) return 0.0f;
                return _MIDContainer.Data.mPositionZ;   
            }
            set
            {   if(_UpdateInProgress == true) return;
                _MIDContainer.Data.mPositionZ = value;   
                _MIDContainer.ValidateChange(WEModelInfoAction.kChangeModelPositionZ);
            }
        }
        /// <summary>
        /// Backed by the relative rotation fields, yet reported with the plain
        /// kChangeModelRotationX action.
        /// </summary>
        public double RotationXRelative
        {
            get
            {   if(_MIDContainer == null) return 0.0f;
                return _MIDContainer.Data.mRotationXRelative;   
            }
            set
            {   if(_UpdateInProgress == true) return;
                _MIDContainer.Data.mRotationXRelative = value;   
                _MIDContainer.ValidateChange(WEModelInfoAction.kChangeModelRotationX);
            }
        }
        public double RotationYRelative
        {
            get
            {   if(_MIDContainer == null) return 0.0f;
                return _MIDContainer.Data.mRotationYRelative;   
            }
            set
            {   if(_UpdateInProgress == true) return;
                _MIDContainer.Data.mRotationYRelative = value;   
                _MIDContainer.ValidateChange(WEModelInfoAction.kChangeModelRotationY);
            }
        }
        public double RotationZRelative
        {
            get
            {   if(_MIDContainer == null) return 0.0f;
                return _MIDContainer.Data.mRotationZRelative;   
            }
            set
            {   if(_UpdateInProgress == true) return;
                _MIDContainer.Data.mRotationZRelative = value;   
                _MIDContainer.ValidateChange(WEModelInfoAction.kChangeModelRotationZ);
            }
        }
        public double Width
        {
            get
            {   if(_MIDContainer == null) return 0.0f;
                return _MIDContainer.Data.mWidth;   
            }
            set
            {   if(_UpdateInProgress == true) return;
                _MIDContainer.Data.mWidth = value;   
                _MIDContainer.ValidateChange(WEModelInfoAction.kChangeModelWidth);
            }
        }
        public double Depth
        {
            get
            {   if(_MIDContainer == null) return 0.0f;
                return _MIDContainer.Data.mDepth;   
            }
            set
            {   if(_UpdateInProgress == true) return;
                _MIDContainer.Data.mDepth = value;   
                _MIDContainer.ValidateChange(WEModelInfoAction.kChangeModelDepth);
            }
        }
        public double Height
        {
            get
            {   if(_MIDContainer == null) return 0.0f;
                return _MIDContainer.Data.mHeight;   
            }
            set
            {   if(_UpdateInProgress == true) return;
                _MIDContainer.Data.mHeight = value;   
                _MIDContainer.ValidateChange(WEModelInfoAction.kChangeModelHeight);
            }
        }

        /// <summary>
        /// The state and flag properties are read-only mirrors of Data and default to false without
        /// a container.
        /// </summary>
        public bool SizeState
        {
            get { return (_MIDContainer == null ? false : _MIDContainer.Data.mSizeState);   }
        }

        public bool SizeLinked
        {
            get { return (_MIDContainer == null ? false : _MIDContainer.Data.mSizeLinked);   }
        }

        public bool SizeLinkedState
        {
            get { return (_MIDContainer == null ? false : _MIDContainer.Data.mSizeLinkedState);   }
        }

        public bool ModelOriginState
        {
            get { return (_MIDContainer == null ? false : _MIDContainer.Data.mModelOriginState);   }
        }

        public ArrayList ModelOriginPopup
        {
            get { return (_MIDContainer == null ? null : _MIDContainer.Data.mModelOriginPopup);   }
        }

        public int ModelOrigin
        {
            get
            {
                // Always -1, whatever mModelOrigin holds, so reading never reflects the stored
                // origin.
                return -1;
            }
            set
            {
                if(_UpdateInProgress == true) return;
                // Shifts the incoming value up by one before the enum cast: 0 becomes
                // (WEModelOrigin)1 and 3 becomes (WEModelOrigin)4.
                _MIDContainer.Data.mModelOrigin = (WEModelOrigin)(value + 1);   
                _MIDContainer.ValidateChange(WEModelInfoAction.kChangeModelOrigin);
            }
        }

        /// <summary>
        /// Scene counters are read-only and report 0 until a container arrives.
        /// </summary>
        public uint NbLayers
        {
            get { return (_MIDContainer == null ? 0 : _MIDContainer.Data.mNbLayers);   }
        }

        public uint NbTriangles
        {
            get { return (_MIDContainer == null ? 0 : _MIDContainer.Data.mNbTriangles);   }
        }

        public uint NbTrianglesOfObjects
        {
            get { return (_MIDContainer == null ? 0 : _MIDContainer.Data.mNbTrianglesOfObjects);   }
        }

        public uint NbInstances
        {
            get { return (_MIDContainer == null ? 0 : _MIDContainer.Data.mNbInstances);   }
        }

        public uint NbLightGroups
        {
            get { return (_MIDContainer == null ? 0 : _MIDContainer.Data.mNbLightGroups);   }
        }

        public uint NbLights
        {
            get { return (_MIDContainer == null ? 0 : _MIDContainer.Data.mNbLights);   }
        }

        public uint NbHeliodons
        {
            get { return (_MIDContainer == null ? 0 : _MIDContainer.Data.mNbHeliodons);   }
        }

        public uint NbProperties
        {
            get { return (_MIDContainer == null ? 0 : _MIDContainer.Data.mNbProperties);   }
        }

        public Boolean EnableQuickAnchorPointSetUp
        {
            get { return (_MIDContainer == null ? false : _MIDContainer.Data.mEnableQuickAnchorPointSetUp);   }
        }
        #endregion
        #region Routed Command
        /// <summary>
        /// Each command getter builds a new RelayCommand on every read. The null test inside makes
        /// a press before the first update do nothing. The four anchor commands differ only in
        /// which container method they call.
        /// </summary>
        public ICommand ViewSetNewAnchorOnNextBboxFace
        {
            get
            {
                return new RelayCommand(x =>
                    {   if(_MIDContainer != null)
                            _MIDContainer.ViewSetNewAnchorOnNextBboxFace();
                    }
                );
            }
        }

        public ICommand ViewSetNewAnchorOnPrevBboxFace
        {
            get
            {
                return new RelayCommand(x =>
                    {   if(_MIDContainer != null)
                            _MIDContainer.ViewSetNewAnchorOnPrevBboxFace();
                    }
                );
            }
        }

        public ICommand ViewResetNewAnchor
        {
            get
            {
                return new RelayCommand(x =>
                    {   if(_MIDContainer != null)
                            _MIDContainer.ViewResetNewAnchor();
                    }
                );
            }
        }

        public ICommand ViewApplyNewAnchor
        {
            get
            {
                return new RelayCommand(x =>
                    {   if(_MIDContainer != null)
                            _MIDContainer.ViewApplyNewAnchor();
                    }
                );
            }
        }


        public ICommand HelpCmd
        {   get
            {   return new RelayCommand(x => AppManager.Instance.LaunchHelp(Renderer.WHelpType.WE_HELP_INTERFACE_SCENE_INFORMATION)); }
        }

        public ICommand OkCmd
        {   get
            {   return new RelayCommand(x =>
                {   // Close SubInspector
                    Renderer.Engine.Instance.WSubInspector.Close(SubInspectorType.ModelInfo, WEDialogClosingAction.eOK);
                    // Close WindowsSceneInfo
                    AppManager.Instance.CloseWindow(AppManager.WEWindowType.SceneInfo);
                });
            }
        }

        public ICommand CancelCmd
        {   get
            {   return new RelayCommand(x =>
                {   // Close SubInspector
                    Renderer.Engine.Instance.WSubInspector.Close(SubInspectorType.ModelInfo, WEDialogClosingAction.eCancel);
                    // Close WindowsSceneInfo
                    AppManager.Instance.CloseWindow(AppManager.WEWindowType.SceneInfo);
                });
            }
        }

        #endregion

		/// <summary>
		/// Subscribes to the engine's update event. Until it fires, _MIDContainer stays null and
		/// every getter returns its default.
		/// </summary>
		public override void Initialise()
		{	base.Initialise();

            Renderer.Engine.Instance.WSubInspector.UIUpdateModelInfoDialogParam += WSubInspector_UIUpdateModelInfoDialogParam;
		}

        /// <summary>
        /// Clears the container so the getters fall back to defaults, then unsubscribes so the
        /// engine singleton's event no longer references this instance and ignores later updates.
        /// </summary>
        public override void Dispose()
        {   base.Dispose();
            // Dispose data
            _MIDContainer = null;
            Renderer.Engine.Instance.WSubInspector.UIUpdateModelInfoDialogParam -= WSubInspector_UIUpdateModelInfoDialogParam; 
        }

        /// <summary>
        /// Runs on each update from the sub-inspector. The flag brackets the notification so any
        /// setter reached while bindings refresh returns without calling ValidateChange; clearing
        /// it afterwards lets user edits through again.
        /// </summary>
        private void WSubInspector_UIUpdateModelInfoDialogParam(WCModelInfoDialogContainer Container)
        {   _UpdateInProgress = true;
            _MIDContainer = Container;
		    OnPropertyChanged();
            _UpdateInProgress = false;
        }

	}
}
