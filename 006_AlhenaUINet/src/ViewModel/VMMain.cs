/*
 * Main-window view model that keeps the engine's active inspector and a list of localized
 * view-type names in step, and switches the animation timeline on or off with them. Initialise
 * loads the names, fills the list and selects the first entry while _UpdateInProgress is set, so
 * nothing is sent to the engine. It then subscribes to messenger messages and engine events, and
 * Dispose removes those subscriptions. The CurrentInspector and ViewTypeValue setters call each
 * other; each guard stops the second round. Messenger handlers disable the interface or dim
 * windows while sub-inspectors or modal windows are open.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime;
using System.Windows;
using System.Windows.Input;

using WindowsStyle.Commands;
using WindowsStyle.WS;
using WindowsStyle.MVVM;
using WindowsStyle.EventCommunication;
using WindowsStyle.Tools;

using Renderer;
using Renderer.Debug;
using static Renderer.SubInspector;

using AlhenaUINet.Wrapper;
using AlhenaUINet.ViewModel.Snapshot;


namespace AlhenaUINet.ViewModel
{
	public class VMMain : VMBase
	{
		#region Fields
		/// <summary>
		/// These five names come from the engine's platform strings in Initialise. The setters
		/// compare against them, so before Initialise the ViewTypeValue setter would call Equals on
		/// null unless _UpdateInProgress is set.
		/// </summary>
		String ViewPoint;
		String Parallel;
		String Panorama;
		String Animation;
        String VRObject;

		/// <summary>
		/// Initialise, Close and the engine inspector callback write this field directly, so no
		/// engine call or message goes out.
		/// </summary>
		WEInspectorKind _CurrentInspector;

		delegate void OpenSI(MessagerArg<EActionType> arg);

		ObservableCollection<String> _ViewTypeSource;
		String _ViewTypeValue;

		bool _InterfaceEnabled;
		private bool _IsDebugVisible;
		private bool _TimelineFlag;

		bool _CropEnabled;
		bool _Crop;

        /// <summary>
        /// When false, choosing a view type leaves CurrentInspector alone.
        /// Instance_UIUpdateInspector sets it for one callback and then restores true.
        /// </summary>
        bool _ShowInspector;

		String _Title;
		#endregion

		#region Properties
		public String Title {
			get { return _Title; }
			set { _Title = value; OnPropertyChanged("Title");}
		}
		public bool CropEnabled
		{
			get { return _CropEnabled; }
			set { _CropEnabled = value; this.OnPropertyChanged("CropEnabled"); }
		}
		public bool Crop
		{
			get { return _Crop; }
			// While _UpdateInProgress is set, only the bound state changes and the camera is not
			// told. WCamera_UIUpdateToggleOff relies on this to mirror a reset that came from the
			// camera itself.
			set { 
				_Crop = value;
                if( !_UpdateInProgress )
				    Engine.Instance.WCamera.ModeCrop(value);
				this.OnPropertyChanged("Crop"); }
		}

		public bool TimelineFlag
		{
			get { return _TimelineFlag; }

			set
			{
				// Setting the same value publishes nothing. The TimelineOn/TimelineOff handlers in
				// Initialise write the backing field directly, so any echo of these messages does
				// not reenter this setter.
				if (_TimelineFlag != value)
				{
					_TimelineFlag = value;
					if (value)
						Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.TimelineOn));
					else
						Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.TimelineOff, false));
					this.OnPropertyChanged("TimelineFlag");
				}
			}
		}

		public WEInspectorKind CurrentInspector
		{
			get { return this._CurrentInspector; }
			set
			{
                // kWEInspectorNo is ignored, and so is the current kind. The change notification
                // below still fires, so a bound control that offered a rejected value reads the
                // old one back.
                if (value != WEInspectorKind.kWEInspectorNo && _CurrentInspector != value)
                {
					// The field is assigned before the engine call and the view-type sync. When
					// ViewTypeValue's setter assigns the same kind back, the guard above then
					// stops the recursion.
					this._CurrentInspector = value;

                    if (!_UpdateInProgress)
                    {
                        Engine.Instance.SetInspector(_CurrentInspector, true);

                        Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.InspectorChanged, _CurrentInspector));

						// Example: the kind becomes Ortho while the list shows the perspective
						// name. ViewTypeValue becomes Parallel, which turns the timeline off and
						// hides it. That setter then assigns Ortho again, which already matches,
						// so nothing else runs.
						if (_CurrentInspector == WEInspectorKind.kWEInspectorPerspective && !ViewTypeValue.Equals(ViewPoint))
						{
							ViewTypeValue = ViewPoint;
						}
						else if (_CurrentInspector == WEInspectorKind.kWEInspectorOrtho && !ViewTypeValue.Equals(Parallel))
						{
							ViewTypeValue = Parallel;
						}
						else if (_CurrentInspector == WEInspectorKind.kWEInspectorPanorama && !ViewTypeValue.Equals(Panorama))
						{
							ViewTypeValue = Panorama;
						}
                        else if (_CurrentInspector == WEInspectorKind.kWEInspectorObjectVR && !ViewTypeValue.Equals(VRObject))
                        {
                            ViewTypeValue = VRObject;
                        }
						else if (_CurrentInspector == WEInspectorKind.kWEInspectorAnimation && !ViewTypeValue.Equals(Animation))
						{
							ViewTypeValue = Animation;
						}
                    }
				}

				this.OnPropertyChanged("CurrentInspector");
			}
		}

		public bool IsDebugVisible
		{
			get { return _IsDebugVisible; }
			set { _IsDebugVisible = value; OnPropertyChanged("IsDebugVisible"); }
		}

		public String ViewTypeValue
		{
			get { return _ViewTypeValue; }
			set
			{
				// The value is stored and announced even during an update; only the side effects
				// below are skipped.
				_ViewTypeValue = value;
				this.OnPropertyChanged("ViewTypeValue");

				if (!_UpdateInProgress)
				{
					// Any view type other than animation turns the timeline off and hides it.
					if (!Animation.Equals(value ))
					{
						Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.TimelineOff, true));
						Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.TimelineHide));
					}

					if (ViewPoint.Equals(value))
					{
						if (_ShowInspector)
							this.CurrentInspector = WEInspectorKind.kWEInspectorPerspective;
					}
					else if (Parallel.Equals(value))
					{
						if (_ShowInspector)
							this.CurrentInspector = WEInspectorKind.kWEInspectorOrtho;
					}
					else if (Panorama.Equals(value))
					{
						if ( _ShowInspector)
							this.CurrentInspector = WEInspectorKind.kWEInspectorPanorama;
					}
					else if (Animation.Equals(value))
					{
						// The timeline manager is created through the dispatcher helper before the
						// animation inspector is selected and the timeline is shown.
						DispatcherHelper.LaunchDispatcherAction(delegate
						{
							WCTimelineMgr.Instance.InstanciateMgr(AppManager.Instance.TControl);
						});

						if (_ShowInspector)
							this.CurrentInspector = WEInspectorKind.kWEInspectorAnimation;

						Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.TimelineOn));
						Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.TimelineShow));
					}
                    else if (VRObject.Equals(value))
                    {
                        if (_ShowInspector)
                            this.CurrentInspector = WEInspectorKind.kWEInspectorObjectVR;
                    }
                }
			}
		}
		
		public ObservableCollection<String> ViewTypeSource
		{
			get { return this._ViewTypeSource; }
			set { this._ViewTypeSource = value; this.OnPropertyChanged("ViewTypeSource"); }
		}

		public bool InterfaceEnabled
		{
			get { return _InterfaceEnabled; }
			set { this._InterfaceEnabled = value; this.OnPropertyChanged("InterfaceEnabled"); }
		}

		public ICommand Final
		{
			get
			{
				// Each read of a command property builds a new RelayCommand that opens the named
				// window through AppManager.
				return new RelayCommand(x => 
				{
					AppManager.Instance.OpenWindow(AppManager.WEWindowType.Final);
					
				}, null);
			}
		}
		public ICommand Batch
		{
			get
			{
				return new RelayCommand(x =>
				{
					AppManager.Instance.OpenWindow(AppManager.WEWindowType.Batch);
				}, null);
			}
		}
		public ICommand OpenPostCards
		{
			get
			{
				return new RelayCommand(x =>
				{
					AppManager.Instance.OpenWindow(AppManager.WEWindowType.PostCard);
				}, null);
			}
		}
		public ICommand OpenWindowStore
		{
			get
			{
				return new RelayCommand(x =>
				{
					AppManager.Instance.OpenWindow(AppManager.WEWindowType.Store);
				}, null);
			}
		}
		public ICommand Open2DView
		{
			get
			{
				return new RelayCommand(x =>
				{
					AppManager.Instance.OpenWindow(AppManager.WEWindowType.View2D);
				}, null);
			}
		}
		public ICommand OpenDebugDialog
		{
			get
			{
				return new RelayCommand(x =>
				{
					Engine.Instance.WSubInspector.ShowSubInspector(SubInspectorType.Debug);
				}, null);
			}
		}
		#endregion

		/// <summary>
		/// Order matters here. _UpdateInProgress is raised before ViewTypeValue is set, so
		/// selecting the first entry sends nothing to the engine and publishes no timeline message.
		/// It is cleared before the subscriptions are added.
		/// </summary>
		public override void Initialise()
		{
			base.Initialise();

			_ShowInspector = true;
			InterfaceEnabled = true;

			_UpdateInProgress = true;

			ViewPoint = Engine.Instance.GetPlatformString("str_WindowTitle_Perspectives");
			Parallel = Engine.Instance.GetPlatformString("str_WindowTitle_ParallelViews");
			Panorama = Engine.Instance.GetPlatformString("str_WindowTitle_Panoramas");
            Animation = Engine.Instance.GetPlatformString("str_WindowTitle_Animations");
            VRObject = Engine.Instance.GetPlatformString("str_WindowTitle_VRObjects");

			ViewTypeSource = new ObservableCollection<String>();
			ViewTypeSource.Add(ViewPoint);
			ViewTypeSource.Add(Parallel);
			// Non-studio builds list only the perspective and parallel names. Studio builds add
			// panorama, VR object and animation, in that order.
			if (Engine.Instance.IsStudioVersion())
			{
				ViewTypeSource.Add(Panorama);
				ViewTypeSource.Add(VRObject);
				ViewTypeSource.Add(Animation);
			}
			// Entry 0 is always the perspective name, which matches the kind stored directly on
			// the next line.
			ViewTypeValue = ViewTypeSource[0];
			_CurrentInspector = WEInspectorKind.kWEInspectorPerspective;

			IsDebugVisible = AppManager.Instance.PreferencesManager.GetUseDebug();

			_UpdateInProgress = false;

			#region Messaging

			Messager<EActionType>.Subscribe(EActionType.SubInspectorOpen, this, delegate(MessagerArg<EActionType> arg)
			{
				InterfaceEnabled = false;
			});

			Messager<EActionType>.Subscribe(EActionType.SubInspectorClose, this, delegate(MessagerArg<EActionType> arg)
			{
				// Closing a sub-inspector re-enables the interface only when AppManager allows it;
				// otherwise it stays disabled.
				bool t = AppManager.Instance.CanInterfaceEnabled();
				if (t)
				{
					InterfaceEnabled = true;
				}
			});

			Messager<EActionType>.Subscribe(EActionType.ModalWindowOpen, this, delegate(MessagerArg<EActionType> arg)
			{
				InterfaceEnabled = false;
				// The dimming runs through the dispatcher helper. Windows with WindowStyle.None
				// keep their opacity.
				DispatcherHelper.LaunchDispatcherAction( delegate
				{
                    foreach( Window win in Application.Current.Windows )
                    {
                        if( win.WindowStyle!=System.Windows.WindowStyle.None )
                            win.Opacity = 0.6;
                    }
                });
			});

			Messager<EActionType>.Subscribe(EActionType.ModalWindowClose, this, delegate(MessagerArg<EActionType> arg)
			{
				// If AppManager refuses, both the disabled state and the 0.6 opacity stay as they
				// are. Otherwise InterfaceEnabled takes the CanInterfaceEnabled result, which may
				// still be false.
				bool t = AppManager.Instance.CanInterfaceEnabledModal();
				if (t)
				{
					InterfaceEnabled = AppManager.Instance.CanInterfaceEnabled();
                    foreach (Window win in Application.Current.Windows)
                    {
                        if (win.WindowStyle != System.Windows.WindowStyle.None)
                            win.Opacity = 1.0;
                    }
                }
			});

			Messager<EActionType>.Subscribe(EActionType.TimelineOn, this, delegate(MessagerArg<EActionType> arg)
			{
				_TimelineFlag = true;
				this.OnPropertyChanged("TimelineFlag");
			});

			Messager<EActionType>.Subscribe(EActionType.TimelineOff, this, delegate(MessagerArg<EActionType> arg)
			{
				_TimelineFlag = false;
				this.OnPropertyChanged("TimelineFlag");
			});
			#endregion

			#region Subscribe
			Engine.Instance.UIChangeEnableRenderZoneButton += new Engine.ChangeEnableRenderZoneButtonHandler(Instance_UIChangeEnableRenderZoneButton);
			Engine.Instance.WCamera.UIUpdateToggleOff += new Camera.UpdateToggleOff(WCamera_UIUpdateToggleOff);
			Engine.Instance.UIUpdateInspector += new Engine.UpdateInspectorHandler(Instance_UIUpdateInspector);

			Engine.Instance.WSubInspector.UIUpdateOpening += new SubInspector.UpdateOpeningHandler(WSubInspector_UIUpdateOpening);
			Engine.Instance.WSubInspector.UIUpdateClosed += new SubInspector.UpdateClosedHandler(WSubInspector_UIUpdateClosed);
			#endregion
		}

		/// <summary>
		/// Removing handlers with new delegate instances works because delegate equality compares
		/// target and method.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			ViewTypeSource.Clear();

			Messager<EActionType>.Unsubscribe(EActionType.SubInspectorOpen, this);
			Messager<EActionType>.Unsubscribe(EActionType.SubInspectorClose, this);
			Messager<EActionType>.Unsubscribe(EActionType.ModalWindowOpen, this);
			Messager<EActionType>.Unsubscribe(EActionType.ModalWindowClose, this);
			Messager<EActionType>.Unsubscribe(EActionType.TimelineOn, this);
			Messager<EActionType>.Unsubscribe(EActionType.TimelineOff, this);

			#region Subscribe
			Engine.Instance.UIChangeEnableRenderZoneButton -= new Engine.ChangeEnableRenderZoneButtonHandler(Instance_UIChangeEnableRenderZoneButton);
			Engine.Instance.WCamera.UIUpdateToggleOff -= new Camera.UpdateToggleOff(WCamera_UIUpdateToggleOff);
			Engine.Instance.UIUpdateInspector -= new Engine.UpdateInspectorHandler(Instance_UIUpdateInspector);

			Engine.Instance.WSubInspector.UIUpdateOpening -= new SubInspector.UpdateOpeningHandler(WSubInspector_UIUpdateOpening);
			Engine.Instance.WSubInspector.UIUpdateClosed -= new SubInspector.UpdateClosedHandler(WSubInspector_UIUpdateClosed);
			#endregion
		}

		/// <summary>
		/// Only the field changes, with no engine call and no notification. Afterwards any real
		/// inspector kind counts as a change in CurrentInspector's setter.
		/// </summary>
		public void Close()
		{
			_CurrentInspector = WEInspectorKind.kWEInspectorNo;
		}

		#region UI Update communication
		private void Instance_UIChangeEnableRenderZoneButton(bool IsEnabled)
		{
			CropEnabled = IsEnabled;
		}

		/// <summary>
		/// The flag wraps Crop = false so the setter does not call ModeCrop back on the camera.
		/// Every other message is ignored.
		/// </summary>
		private void WCamera_UIUpdateToggleOff(WEUISubMessage Message)
		{
			_UpdateInProgress = true;
			switch (Message)
			{
				case WEUISubMessage.nMSG_UIUpdateRenderCropReset:
					Crop = false;
					break;
				default:
					break;
			}
			_UpdateInProgress = false;
		}

		/// <summary>
		/// The work runs through the dispatcher helper. ShowInspector is copied into _ShowInspector
		/// first so the ViewTypeValue setter knows whether to change CurrentInspector.
		/// _UpdateInProgress is not raised here, so timeline messages are still published.
		/// </summary>
		private void Instance_UIUpdateInspector(WEInspectorKind InspectorType, bool ShowInspector)
		{
			DispatcherHelper.LaunchDispatcherAction(delegate
			{
				#region new Inspector Creation
				_ShowInspector = ShowInspector;
				if (ShowInspector)
				{
					AppManager.Instance.MainWindow.UCMain.SwitchInspector(InspectorType);
					AppManager.Instance.MainWindow.UCMain.SwitchList(InspectorType);
				}
				#endregion

				// When the kind differs, setting the view-type name lets its setter drive
				// CurrentInspector, which calls SetInspector on the engine and publishes
				// InspectorChanged. Kinds without a name fall to the default case; kWEInspectorNo
				// is dropped there by the setter's guard.
				if (!_CurrentInspector.Equals(InspectorType))
				{
					switch (InspectorType)
					{
						case WEInspectorKind.kWEInspectorAnimation:
							ViewTypeValue = Animation;
							break;
						case WEInspectorKind.kWEInspectorPanorama:
							ViewTypeValue = Panorama;
							break;
						case WEInspectorKind.kWEInspectorOrtho:
							ViewTypeValue = Parallel;
							break;
						case WEInspectorKind.kWEInspectorPerspective:
							ViewTypeValue = ViewPoint;
							break;
                        case WEInspectorKind.kWEInspectorObjectVR:
                            ViewTypeValue = VRObject;
                            break;
						default:
							CurrentInspector = InspectorType;
							break;
					}

					// Without ShowInspector the view type setter leaves the inspector alone, so the
					// field is kept in step with the engine here without calling back into it.
					if (!ShowInspector && InspectorType != WEInspectorKind.kWEInspectorNo)
						_CurrentInspector = InspectorType;
				}

				// Restored so later choices made in the view-type list update the inspector again.
				_ShowInspector = true;
			});
		}

		/// <summary>
		/// Sub-inspector open and close events from the engine are forwarded to the main user
		/// control's dialog methods.
		/// </summary>
		private void WSubInspector_UIUpdateOpening(SubInspectorType SubInspectorType)
		{
			AppManager.Instance.MainWindow.UCMain.OpenDialog(SubInspectorType);
		}

		private void WSubInspector_UIUpdateClosed()
		{
			AppManager.Instance.MainWindow.UCMain.CloseDialog();
		}
		#endregion
	}
}
