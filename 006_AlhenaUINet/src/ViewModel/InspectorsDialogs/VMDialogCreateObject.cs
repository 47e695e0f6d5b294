/*
 * View model for the create-object dialog, which shows a container that the engine's sub-inspector
 * sends through an event. Initialise subscribes to that event and builds the object-type list.
 * When an update arrives with the container open, the view model stores it under the
 * _UpdateInProgress flag, raises a change notification and opens the dialog. Setters write into
 * the container's data only outside such an update, and they re-notify the enable flags that
 * depend on them. Apply asks for a save path for non-internal objects, confirms any overwrite,
 * then closes the sub-inspector with OK. Dispose drops the container and unsubscribes.
 */
using AlhenaUINet.Wrapper;
using Renderer;
using static Renderer.Document;
using static Renderer.SubInspector;
using System;
using System.Collections;
using System.Windows.Input;
using WindowsStyle.Commands;
using WindowsStyle.ViewModel;
using WindowsStyle.EventCommunication;
using WindowsStyle.Tools;
namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
	public class VMDialogCreateObject : VMBaseDialog
	{
		#region Private Properties
		/// <summary>
		/// Null until the first open update arrives and again after Dispose, so the getters return
		/// fixed defaults in that state.
		/// </summary>
		private WCCreateObjectContainer _NContainer;
		/// <summary>
		/// Filled once by the document in Initialise through a ref argument and never replaced by
		/// container updates.
		/// </summary>
		private ArrayList _ObjectTypeList;
		#endregion

		#region Public Properties
		public Renderer.CreateObjectData.WESelectionMode CurrentMode
		{
			get
			{
				return ((_NContainer == null) ? Renderer.CreateObjectData.WESelectionMode.eNone : _NContainer.Data.mCurrentMode);
			}
			set
			{
				// The _UpdateInProgress guard skips the write while the event handler is raising
				// notifications for a newly received container.
				if (!_UpdateInProgress)
					_NContainer.SetSelectionMode(value);
			}
		}

		public ArrayList LayerList
		{
			get
			{
				return ((_NContainer == null) ? null : _NContainer.Data.mLayerList);
			}
		}

		public int LayerListIndex
		{
			get
			{
				return ((_NContainer == null) ? 0 : _NContainer.Data.mLayerListIndex);
			}
			set
			{
				if (!_UpdateInProgress)
					{ _NContainer.Data.mLayerListIndex = value; }

				// The notification is raised even when the write was skipped.
				OnPropertyChanged("LayerListIndex");
			}
		}

		public ArrayList ObjectTypeList
		{
			get
			{
				return _ObjectTypeList;
			}
		}

		public int ObjectTypeListIndex
		{
			get
			{
				// The enum value doubles as the list index, so list position n maps to the
				// WEObjectType whose underlying value is n.
				return ((_NContainer == null) ? 0 : (int)_NContainer.Data.mObjectTypeListIndex);
			}
			set
			{
				if (!_UpdateInProgress)
					{ _NContainer.Data.mObjectTypeListIndex = (WEObjectType)value; }

				OnPropertyChanged("ObjectTypeListIndex");
				// LightListEnabled depends on the object type, so it must be re-notified here.
				OnPropertyChanged("LightListEnabled");
			}
		}

		public bool ObjectTypeListEnabled
		{
			get
			{
				return ((_NContainer == null) ? false : ((CancelState) && !IsInternalObject));
			}
		}

		public bool LightListEnabled
		{
			get
			{
				// For example, CancelState true, not internal and type k3DLightObject gives true;
				// marking the object internal turns it false.
				return ((_NContainer == null) ? false : ((CancelState) && !IsInternalObject && (_NContainer.Data.mObjectTypeListIndex == WEObjectType.k3DLightObject)));
			}
		}

		public ArrayList LightList
		{
			get
			{
				return ((_NContainer == null) ? null : _NContainer.Data.mLightList);
			}
		}

		public int LightListIndex
		{
			get
			{
				return ((_NContainer == null) ? 0 : _NContainer.Data.mLightListIndex);
			}
			set
			{
				if (!_UpdateInProgress)
					{ _NContainer.Data.mLightListIndex = value; }

				OnPropertyChanged("LightListIndex");
			}
		}

		public WEObjectPlacement ObjectPlacement
		{
			get
			{
				return ((_NContainer == null) ? WEObjectPlacement.kPerpendicular : _NContainer.Data.mObjectPlacement);
			}
			set
			{
				if (!_UpdateInProgress)
					{ _NContainer.Data.mObjectPlacement = value; }

				OnPropertyChanged("ObjectPlacement");
			}
		}

		public string CurrentName
		{
			get
			{
				// Unlike the other getters, this one also tolerates a container whose Data is
				// null.
				return ((((_NContainer == null) || (_NContainer.Data == null)) ? "" : _NContainer.Data.mCurrentName));
			}
			set
			{
				if (!_UpdateInProgress)
					{ _NContainer.Data.mCurrentName = value; }

				OnPropertyChanged("CurrentName");
			}
		}

		public string FilePath
		{
			get
			{
				return ((_NContainer == null) ? "" : _NContainer.Data.mFilePath);
			}
			set
			{
				if (!_UpdateInProgress)
					{ _NContainer.Data.mFilePath = value; }

				OnPropertyChanged("FilePath");
			}
		}

		public bool OkState
		{
			get
			{
				return ((_NContainer == null) ? false : _NContainer.Data.mOkState);
			}
		}

		public bool CancelState
		{
			get
			{
				return ((_NContainer == null) ? false : _NContainer.Data.mCancelState);
			}
		}

		public bool IsInternalObject
		{
			get
			{
				return ((_NContainer == null) ? false : _NContainer.Data.mIsInternalObject);
			}
			set
			{
				if (!_UpdateInProgress)
                {
					_NContainer.Data.mIsInternalObject = value;
					// An internal object is forced to the plain 3D type, which is why the
					// notifications below refresh the type index and both enable flags.
					if (value)
						{ _NContainer.Data.mObjectTypeListIndex = WEObjectType.k3DObject; }
				}

				OnPropertyChanged("IsInternalObject");
				OnPropertyChanged("LightListEnabled");
				OnPropertyChanged("ObjectTypeListIndex");
				OnPropertyChanged("ObjectTypeListEnabled");
			}
		}

		public ICommand HelpClick
		{
			get
			{
				// A new command is built on each read of the property.
				return new RelayCommand(x => AppManager.Instance.LaunchHelp(WHelpType.WHelpTypeObjectDropSettings));
			}
		}

		public override ICommand ApplyClick
		{
			get
			{
				return new RelayCommand(x =>
				                        	{
				                        		// Internal objects skip the file dialog and close
				                        		// straight away.
				                        		bool lShouldApplyClose = true;
				                        		if (!IsInternalObject)
				                        		{
				                        			// Si le fichier existe déjà, demander confirmation
				                        			string defaultFileName = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
				                        			                                            CurrentName + PluginManager.ArtlantisExtension5Object);

				                        			// Assigning through the setter stores the chosen
				                        			// path in the container data.
				                        			FilePath = WindowDialogTools.GetSaveFileDialog(PluginManager.Artlantis5Object, PluginManager.ArtlantisExtension5Object, defaultFileName, false);

				                        			if (!string.IsNullOrEmpty(FilePath))
				                        			{
				                        				if (System.IO.File.Exists(FilePath))
				                        				{
				                        					Engine.WEAlertAnswer lAlert = AppManager.Instance.Alert(Engine.WEAlertType.eTypeYesNo, Engine.Instance.GetPlatformStringMediaAlreadyExists(FilePath), string.Empty, null);

				                        					// Any answer other than yes keeps the dialog open,
				                        					// though the name below is still updated.
				                        					if (lAlert != Engine.WEAlertAnswer.eAnswerYes)
				                        						{ lShouldApplyClose = false; }
				                        				}

				                        				// The object name follows the chosen file, so a file
				                        				// saved as Chair plus the extension gives the name
				                        				// Chair.
				                        				CurrentName = System.IO.Path.GetFileNameWithoutExtension(FilePath);
				                        			}
				                        			else
				                        			{
				                        				// An empty or null path leaves the dialog open.
				                        				lShouldApplyClose = false;
				                        			}
				                        		}

				                        		if (lShouldApplyClose)
				                        		{
				                        			// The engine is told to close with OK before the
				                        			// dialog's own open state is cleared.
				                        			Engine.Instance.WSubInspector.Close(SubInspectorType.CreateObject, WEDialogClosingAction.eOK);
				                        			IsOpen = false;
				                        		}
				                        	});
			}
		}

		public ICommand CancelSelectionClick
		{
			get
			{
				return new RelayCommand(x=>_NContainer.CancelSelectionMode());
			}
		}

		public override bool IsOpen
		{
			get
			{
				return base.IsOpen;
			}
			set
			{
				// The published message carries the resulting open state, so drops are blocked
				// while open and released on close.
				base.IsOpen = value;

				// Bloquer les drop pendant l'ouverture du dialogue
				Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.BlockPreviewDrop, null, base.IsOpen));
			}
		}
		#endregion

		#region Public Methods
		public override void Initialise()
		{
			base.Initialise();

			_InspectorType = SubInspectorType.CreateObject;
			// Updates from the engine arrive only through this subscription, so Initialise must
			// run before the dialog can open.
			Engine.Instance.WSubInspector.UIUpdateCreateObjectParam += WSubInspector_UIUpdateCreateObjectParam;

			Engine.Instance.WDocument.ConstructObjectTypeList(ref _ObjectTypeList);
		}

		public override void Dispose()
		{
			base.Dispose();

			_NContainer = null;
			Engine.Instance.WSubInspector.UIUpdateCreateObjectParam -= WSubInspector_UIUpdateCreateObjectParam;
		}
		#endregion

		#region Private Methods
		void WSubInspector_UIUpdateCreateObjectParam(WCCreateObjectContainer Container)
		{
			// Updates whose container is not open are ignored and leave the dialog's state
			// unchanged.
			if (Container.mIsOpen)
			{
				// On ouvre le container a chaque fois, il faut vérifier si un update est en cours à chaque fois
				_UpdateInProgress = true;
				_NContainer = Container;

				OnPropertyChanged();

				_UpdateInProgress = false;

				// Set after the flag is cleared, which also publishes the drop-blocking message.
				IsOpen = true;
			}
		}
		#endregion
	}
}
