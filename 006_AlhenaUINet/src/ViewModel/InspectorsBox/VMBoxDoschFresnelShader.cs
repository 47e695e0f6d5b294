/*
 * Exposes one shader container's settings to WPF data binding for an inspector panel. The engine
 * pushes a container through its update event. The handler stores it, rebuilds the cached colour
 * and projection list, and raises a property-changed notification while _UpdateInProgress is set.
 * Each writable property writes straight into the container's Data, sets mUndoable and calls
 * ValidateChange with that field's action, but only when no refresh is running. The size slider
 * works on a log scale around a saved base size, which is captured on the first update after
 * Initialise and again when a scale drag ends or SizeValue is set.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Media;
using Renderer;
using WindowsStyle.Commands;
using WindowsStyle.Controls;
using WindowsStyle.Services;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.InspectorsBox { 
   /// <summary>
   /// Getters return 0, false or null while no container has arrived. Setters use _DFSContainer
   /// directly, so they rely on an update having set it first.
   /// </summary>
   public class VMBoxDoschFresnelShader : VMBase {
      /// <summary>
      /// Last container received from the engine. Every property reads or writes its Data, and each
      /// update replaces it.
      /// </summary>
      private WCDoschFresnelShaderContainer _DFSContainer;
      /// <summary>
      /// Projection entries, rebuilt as a new collection on each update rather than changed in
      /// place.
      /// </summary>
      private ObservableCollection<CustomComboBoxItemData> _Projection;
      /// <summary>
      /// Colour built from the container's red, green and blue bytes during an update. Setting
      /// MixColor writes the bytes to the container but leaves this cache unchanged until the next
      /// update.
      /// </summary>
      private Color _MixColor;
      /// <summary>
      /// Position of the size slider on a natural-log scale between SizeMin and SizeMax. At ln 2
      /// the slider maps to exactly _SizeValueSave.
      /// </summary>
      private double _SizeValuePercent;
      /// <summary>
      /// Base size the slider scales from. It is taken from mSizeValue on the first update, when a
      /// scale drag ends and when SizeValue is set.
      /// </summary>
      private double _SizeValueSave;
      /// <summary>
      /// False until the first update after Initialise, so the slider base is captured once and
      /// later updates leave the base and slider position alone.
      /// </summary>
      private bool _Init;
      
      #region Properties

      public Color MixColor
      {
          // Returns the cached colour from the last update, not a fresh read of Data.
          get { return _MixColor; }
          set
          {
              // While a refresh is running the write is ignored, so values pushed into the view by
              // an update are not sent back to the engine as new changes.
              if (!_UpdateInProgress) {
                      _DFSContainer.Data.mColorRed = value.R;
                      _DFSContainer.Data.mColorGreen = value.G;
                      _DFSContainer.Data.mColorBlue = value.B;
                      // mUndoable takes the inherited Undoable flag here. UseColorMerging,
                      // RefractionIndex and ProjectionIndex set it to true instead.
                      _DFSContainer.Data.mUndoable = Undoable;
                      _DFSContainer.ValidateChange (ShaderData.WEShaderAction.kChangeMixColor);
                }
            }
        }

        public Boolean ColorMergingState
        {
            // The state getters are read-only and come from the container. With no container they
            // report false.
            get { return _DFSContainer != null && _DFSContainer.Data.mColorMergingState; }
        }

        public Boolean UseColorMerging
        {
            get { return _DFSContainer != null && _DFSContainer.Data.mUseColorMerging; }
            set
            {
                if (!_UpdateInProgress) {
                    _DFSContainer.Data.mUseColorMerging = value;
                    // Toggling merging records an undoable step whatever Undoable holds.
                    _DFSContainer.Data.mUndoable = true;
                    _DFSContainer.ValidateChange (ShaderData.WEShaderAction.kChangeUseMixColor);
                }
            }
        }

        public Double RotationDegree
        {
            // RotationDegree and Rotation are separate Data fields with separate actions,
            // kChangeAngle and kChangeAngleSlider. Neither setter writes the other, so this view
            // model does not keep them in step itself.
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mRotationDegree; }
            set
            {
                if (!_UpdateInProgress) {
                    _DFSContainer.Data.mRotationDegree = value;
                    _DFSContainer.Data.mUndoable = Undoable;
                    _DFSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeAngle);
                }
            }
        }

        public Double Rotation
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mRotation; }
            set
            {
                if (!_UpdateInProgress) {
                    _DFSContainer.Data.mRotation = value;
                    _DFSContainer.Data.mUndoable = Undoable;
                    _DFSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeAngleSlider);
                }
            }
        }

        public Boolean RotationState
        {
            get { return _DFSContainer != null && _DFSContainer.Data.mRotationState; }
        }

        public Double SizeMin
        {
            // The slider range is fixed in log space: Math.Log(1) = 0 and Math.Log(4) ≈ 1.386. The
            // neutral position ln 2 ≈ 0.693 lies in the middle.
            get { return Math.Log(1d); }
        }

        public Double SizeMax
        {
            get { return Math.Log(4d); }
        }

        public Double SizeValuePercent
        {
            get { return _SizeValuePercent; }
            set
            {
                if (!_UpdateInProgress) {
                    // The position is kept in a local field, not in Data, so engine updates do not
                    // overwrite it.
                    _SizeValuePercent = value;
                    // exp(p) * 50 / 100 halves exp(p), so the slider spans half to twice the base.
                    // With _SizeValueSave = 10, p = 0 gives 5, p = ln 2 gives 10 and p = ln 4
                    // gives 20. Only mSizeSliderValue is written; mSizeValue is not touched here.
                    _DFSContainer.Data.mSizeSliderValue = Math.Exp (_SizeValuePercent) * 50d * _SizeValueSave / 100d;
                    _DFSContainer.Data.mUndoable = Undoable;
                    _DFSContainer.ValidateChange (ShaderData.WEShaderAction.kChangeSizeSlider);
                }
            }
        }

        public Double SizeValue
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mSizeValue; }
            set
            {
                if (!_UpdateInProgress) {
                    _DFSContainer.Data.mSizeValue = value;
                    _DFSContainer.Data.mUndoable = Undoable;
                    // The base is read back after ValidateChange, so the value Data holds at that
                    // point becomes the new centre. _SizeValuePercent is not reset here.
                    _DFSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeSizeValue);
                    _SizeValueSave = _DFSContainer.Data.mSizeValue; // a typed size is the slider's new base
                }
            }
        }

        public Boolean SizeState
        {
            get { return _DFSContainer != null && _DFSContainer.Data.mSizeState; }
        }

        public Double ReflectionMin
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mReflectionMin; }
        }

        public Double ReflectionMax
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mReflectionMax; }
        }

        public Double ReflectionValue
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mReflectionValue; }
            set
            {
                if (!_UpdateInProgress) {
                    // ReflectionValue and ReflectionSlider write different fields and send
                    // different actions. Setting one does not update the other locally.
                    _DFSContainer.Data.mReflectionValue = value;
                    _DFSContainer.Data.mUndoable = Undoable;
                    _DFSContainer.ValidateChange (ShaderData.WEShaderAction.kChangeReflectionValue);
                }
            }
        }

        public Double ReflectionSlider
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mReflectionSliderValue; }
            set
            {
                if (!_UpdateInProgress) {
                    _DFSContainer.Data.mReflectionSliderValue = value;
                    _DFSContainer.Data.mUndoable = Undoable;
                    _DFSContainer.ValidateChange (ShaderData.WEShaderAction.kChangeReflectionSlider);
                }
            }
        }

        public Boolean ReflectionState
        {
            get { return _DFSContainer != null && _DFSContainer.Data.mReflectionState; }
        }

        public Double ReflectionLimit
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mReflectionLimit; }
            set
            {
                if (!_UpdateInProgress) {
                    _DFSContainer.Data.mReflectionLimit = value;
                    _DFSContainer.Data.mUndoable = Undoable;
                    _DFSContainer.ValidateChange (ShaderData.WEShaderAction.kChangeReflectionLimit);
                }
            }
        }

        public Double ShininessMin
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mShininessMin; }
        }

        public Double ShininessMax
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mShininessMax; }
        }

        public Double ShininessSliderValue
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mShininessSliderValue; }
            set
            {
                if (!_UpdateInProgress) {
                    // The shininess slider and the typed shininess value go to separate fields
                    // with their own actions, the same split as reflection.
                    _DFSContainer.Data.mShininessSliderValue = value;
                    _DFSContainer.Data.mUndoable = Undoable;
                    _DFSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeShininessSlider);
                }
            }
        }

        public Double ShininessValue
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mShininessValue; }
            set
            {
                if (!_UpdateInProgress) {
                    _DFSContainer.Data.mShininessValue = value;
                    _DFSContainer.Data.mUndoable = Undoable;
                    _DFSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeShininessValue);
                }
            }
        }

        public Boolean ShininessState
        {
            get { return _DFSContainer != null && _DFSContainer.Data.mShininessState; }
        }

        public Double BumpMin
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mBumpMin; }
        }

        public Double BumpMax
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mBumpMax; }
        }

        public Double BumpValue
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mBumpValue; }
            set
            {
                if (!_UpdateInProgress) {
                    _DFSContainer.Data.mBumpValue = value;
                    _DFSContainer.Data.mUndoable = Undoable;
                    _DFSContainer.ValidateChange (ShaderData.WEShaderAction.kChangeBumpValue);
                }
            }
        }

        public Boolean BumpState
        {
            get { return _DFSContainer != null && _DFSContainer.Data.mBumpState; }
        }

        public Double NormalMin
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mNormalMin; }
        }

        public Double NormalMax
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mNormalMax; }
        }

        public Double NormalValue
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mNormalValue; }
            set
            {
                if (!_UpdateInProgress) {
                    _DFSContainer.Data.mNormalValue = value;
                    _DFSContainer.Data.mUndoable = Undoable;
                    _DFSContainer.ValidateChange (ShaderData.WEShaderAction.kChangeNormalValue);
                }
            }
        }

        public Boolean NormalState
        {
            get { return _DFSContainer != null && _DFSContainer.Data.mNormalState; }
        }

        public Double TransparencyMin
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mTransparencyMin; }
        }

        public Double TransparencyMax
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mTransparencyMax; }
        }

        public Double TransparencyValue
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mTransparencyValue; }
            set
            {
                if (!_UpdateInProgress) {
                    _DFSContainer.Data.mTransparencyValue = value;
                    _DFSContainer.Data.mUndoable = Undoable;
                    _DFSContainer.ValidateChange (ShaderData.WEShaderAction.kChangeTransparencyValue);
                }
            }
        }

        public Boolean TransparencyValueState
        {
            get { return _DFSContainer != null && _DFSContainer.Data.mTransparencyValueState; }
        }

        public Double RefractionValue
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mRefractionValue; }
            set
            {
                if (!_UpdateInProgress) {
                    _DFSContainer.Data.mRefractionValue = value;
                    _DFSContainer.Data.mUndoable = Undoable;
                    _DFSContainer.ValidateChange (ShaderData.WEShaderAction.kChangeRefractionValue);
                }
            }
        }

        public ArrayList RefractionPopup
        {
            // Returns the container's list reference itself, or null with no container.
            // RefractionIndex selects an entry in it.
            get { return _DFSContainer == null ? null : _DFSContainer.Data.mRefractionPopup; }
        }

        public Int32 RefractionIndex
        {
            get { return _DFSContainer == null ? 0 : _DFSContainer.Data.mRefractionIndex; }
            set
            {
                if (!_UpdateInProgress) {
                    _DFSContainer.Data.mRefractionIndex = value;
                    // Picking a refraction entry sets mUndoable to true, ignoring Undoable.
                    _DFSContainer.Data.mUndoable = true;
                    _DFSContainer.ValidateChange(ShaderData.WEShaderAction.kChangeRefractionPopup);
                }
            }
        }

        public Boolean RefractionState
        {
            get { return _DFSContainer != null && _DFSContainer.Data.mRefractionState; }
        }

        public Double AmbientMin
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mAmbientMin; }
        }

        public Double AmbientMax
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mAmbientMax; }
        }

        public Double AmbientValue
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mAmbientValue; }
            set
            {
                if (!_UpdateInProgress) {
                    _DFSContainer.Data.mAmbientValue = value;
                    _DFSContainer.Data.mUndoable = Undoable;
                    _DFSContainer.ValidateChange (ShaderData.WEShaderAction.kChangeAmbientValue);
                }
            }
        }

        public Boolean AmbientState
        {
            get { return _DFSContainer != null && _DFSContainer.Data.mAmbientState; }
        }

        public ObservableCollection<CustomComboBoxItemData> Projection
        {
            // Returns the collection built by the last update. A new instance replaces it on every
            // update.
            get { return _Projection; }
        }
        public Int32 ProjectionIndex
        {
            get { return _DFSContainer == null ? 0 : _DFSContainer.Data.mProjectionIndex; }
            set
            {
                if (!_UpdateInProgress) {
                    _DFSContainer.Data.mProjectionIndex = value;
                    // Like RefractionIndex, choosing a projection records an undoable step
                    // regardless of Undoable.
                    _DFSContainer.Data.mUndoable = true;
                    _DFSContainer.ValidateChange (ShaderData.WEShaderAction.kChangeMaterialProjectionType);
                }
            }
        }

        public Boolean ProjectionState
        {
            get { return _DFSContainer != null && _DFSContainer.Data.mProjectionState; }
        }

        public Double ReliefMin
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mReliefMin; }
        }

        public Double ReliefMax
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mReliefMax; }
        }

        public Double ReliefValue
        {
            get { return _DFSContainer == null ? 0d : _DFSContainer.Data.mReliefValue; }
            set
            {
                if (!_UpdateInProgress) {
                    _DFSContainer.Data.mReliefValue = value;
                    _DFSContainer.Data.mUndoable = Undoable;
                    _DFSContainer.ValidateChange (ShaderData.WEShaderAction.kChangeReliefValue);
                }
            }
        }

        public Boolean ReliefState 
        {
            get { return _DFSContainer != null && _DFSContainer.Data.mReliefState; }
        }

        #endregion

        /// <summary>
        /// Does no setup. Subscribing to engine updates waits for Initialise.
        /// </summary>
        public VMBoxDoschFresnelShader()
        {
        }

        #region Commands

        public System.Windows.Input.ICommand OpenCreateShaderOptions
        {
          // A new RelayCommand is created on every get. Running it asks the engine's sub-inspector
          // to show the CreateShader panel and ignores the command parameter.
          get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.CreateShader)); }
        }

        public System.Windows.Input.ICommand EndScaleChanges
        {
            // Bound to the end of a scale drag; OnEndScaleChanges recentres the size slider.
            get { return new RelayCommand(OnEndScaleChanges); }
        }

        #endregion

        #region Initialization

        public override void Initialise() {
            base.Initialise();
            // Resetting the flag makes the next update recapture the slider base and recentre the
            // slider.
            _Init = false;
            // No update reaches this view model before Initialise subscribes here. Dispose removes
            // the same handler.
            Engine.Instance.UIUpdateDoschFresnelShaderData += Instance_UIUpdateDoschFresnelShaderData;
        }

        public override void Dispose() {
            base.Dispose();
            // Removing the same method group detaches the handler added in Initialise. While
            // attached, the engine's event keeps a reference to this view model.
            Engine.Instance.UIUpdateDoschFresnelShaderData -= Instance_UIUpdateDoschFresnelShaderData;
        }

        private void Instance_UIUpdateDoschFresnelShaderData(WCDoschFresnelShaderContainer Container) {
            // The refresh runs inside the delegate given to the dispatcher helper, and
            // _UpdateInProgress is set and cleared within it, so the guard spans only the refresh.
            DispatcherHelper.LaunchDispatcherAction (delegate {
                                                         // Set before any field changes, so setters invoked
                                                         // while the view picks up new values do nothing.
                                                         _UpdateInProgress = true;
                                                         _DFSContainer = Container;

                                                         if (!_Init) {
                                                             // First update only: the current size becomes the
                                                             // base and the slider sits at ln 2, where the slider
                                                             // formula gives back that same size.
                                                             _SizeValueSave = _DFSContainer.Data.mSizeValue;
                                                             _SizeValuePercent = Math.Log (2d);
                                                             _Init = true;
                                                         }

                                                         // Color.FromRgb yields an opaque colour; the
                                                         // container supplies no alpha.
                                                         _MixColor = Color.FromRgb (_DFSContainer.Data.mColorRed, _DFSContainer.Data.mColorGreen, _DFSContainer.Data.mColorBlue);
                                                         _Projection = new ObservableCollection<CustomComboBoxItemData> ();
                                                         // The entry at mUVProjectionIndex gets
                                                         // mUVProjectionState as its flag, and every other
                                                         // entry gets true. With mUVProjectionIndex = 2 and
                                                         // mUVProjectionState = false, the third entry is
                                                         // built with false and the rest with true. An index
                                                         // outside the list matches nothing, so all entries
                                                         // get true.
                                                         for (int i = 0; i < _DFSContainer.Data.mProjection.Count; ++i) {
                                                             // Each entry is shown by its ToString text.
                                                             string projection = _DFSContainer.Data.mProjection[i].ToString ();
                                                             if (i == _DFSContainer.Data.mUVProjectionIndex) {
                                                                 _Projection.Add (new CustomComboBoxItemData (projection, _DFSContainer.Data.mUVProjectionState));
                                                             }
                                                             else {
                                                                 _Projection.Add (new CustomComboBoxItemData (projection, true));
                                                             }
                                                         }

                                                         // Raised with no name after every field is set, so
                                                         // the view reads the refreshed values while the
                                                         // guard is still on.
                                                         OnPropertyChanged ();

                                                         // Cleared only after notification, so edits from the
                                                         // view are sent to the engine again from here on.
                                                         _UpdateInProgress = false;
                                                     });
        }

      #endregion

      #region Helpers

      /// <summary>
      /// Ends a scale drag by making the size Data now holds the new base and moving the slider
      /// back to ln 2. The next drag then again spans half to twice that size. The fields are
      /// written directly, so no setter runs and nothing is sent to the engine. Only
      /// SizeValuePercent is announced, so the view redraws just the slider.
      /// </summary>
      private void OnEndScaleChanges(object x) {
          _SizeValueSave = _DFSContainer.Data.mSizeValue;
          _SizeValuePercent = Math.Log (2d);
          OnPropertyChanged ("SizeValuePercent");
      }

      #endregion
   } 
}
