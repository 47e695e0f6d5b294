/*
 * View model for a texture dimension inspector dialog, fed by the engine's sub-inspector update
 * event. Each editable property writes one field of the container data and then calls
 * ValidateChange with an action naming the control that changed. Read-only state properties just
 * expose flags from the same data. Values are written back only while _UpdateInProgress is clear,
 * so the refresh in the update handler never feeds its own values back. The scale slider keeps its
 * own position and a saved base scale. EndScaleChanges moves the current scale into that base and
 * puts the slider back at its centre.
 */
using System;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using System.Windows;

using Renderer;
using mshtml;

using WindowsStyle;
using WindowsStyle.TreeView;
using WindowsStyle.EventCommunication;
using WindowsStyle.Commands;
using AlhenaUINet.ViewModel;
using AlhenaUINet.Wrapper;

namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
    public class VMDialogDimension : VMBaseDialog
    {
        /// <summary>
        /// Container from the last open update event; null before it and after Dispose.
        /// </summary>
        private WCTMDimensionContainer _TMDContainer;
        /// <summary>
        /// Slider position on the log scale, between ScaleMin and ScaleMax, with Log(2) as the
        /// neutral centre.
        /// </summary>
        private double _ScaleValuePercent;
        /// <summary>
        /// Base scale that the slider position is applied to.
        /// </summary>
        private double _ScaleValueSave;
        /// <summary>
        /// Set after the first open update captures the base scale; only Initialise clears it, so
        /// later updates keep the slider where it is.
        /// </summary>
        private bool _Init;
 
        public bool SizeState
        {
            // Getters on this class return false or 0.0 when no container is present, so bindings
            // can read them before the first update.
            get { return _TMDContainer != null && _TMDContainer.Data.mSizeState; }
        }
        public double Width
        {
            get { return (_TMDContainer != null ? _TMDContainer.Data.mWidth : 0.0); }

            set
            {
                if (!_UpdateInProgress) 
                {
                    _TMDContainer.Data.mWidth = value;
                    // The action names the edited control, so the container can tell a width edit
                    // from the other changes.
                    _TMDContainer.ValidateChange(TMDimensionData.WETextureAction.kChangeTMWidthEdit);
                }
            }
        }
        public double Height
        {
            get { return (_TMDContainer != null ? _TMDContainer.Data.mHeight : 0.0); }

            set
            {
                if( !_UpdateInProgress ) 
                {
                    _TMDContainer.Data.mHeight = value;
                    _TMDContainer.ValidateChange(TMDimensionData.WETextureAction.kChangeTMHeightEdit);
                }
            }
        }
        public bool WidthHeightLinked
        {
            get { return _TMDContainer != null && _TMDContainer.Data.mWidthHeightLinked; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _TMDContainer.Data.mWidthHeightLinked = value;
                    _TMDContainer.ValidateChange(TMDimensionData.WETextureAction.kChangeTMWidthHeightLinked);
                }
            }
        }
        /// <summary>
        /// Log(1) is 0, the slider's lower end, which gives half the saved scale.
        /// </summary>
        public double ScaleMin
        {
            get { return Math.Log(1.0); }
        }
        public double ScaleMax
        {
            // Log(4) is the slider's upper end, which gives double the saved scale.
            get { return Math.Log(4.0); }
        }
        public double ScaleValue
        {
            get { return (_TMDContainer != null ? _TMDContainer.Data.mScaleValue : 0.0); }
            set
            {
                if (!_UpdateInProgress)
                {
                    _TMDContainer.Data.mScaleValue = value;
                    _TMDContainer.ValidateChange(TMDimensionData.WETextureAction.kChangeTMScaleValue);
                    // A typed scale is the new base of the slider, which sits at its centre.
                    _ScaleValueSave = _TMDContainer.Data.mScaleValue;
                }
            }
        }
        public double ScaleValuePercent
        {
            get {  return (_ScaleValuePercent); }
            set 
            {
                if (!_UpdateInProgress)
                {
                    _ScaleValuePercent = value;
                    // The slider works on a log scale, and its position is relative to the scale
                    // saved when the last drag ended or a scale was typed. The neutral position is
                    // Log(2), where Exp gives 2 and 2 * 50 / 100 = 1, so the saved scale is kept
                    // unchanged. The slider ends are Log(1) and Log(4), which give half and double
                    // the saved scale. For example, a saved scale of 3 with the slider at Log(4)
                    // gives 4 * 50 * 3 / 100 = 6.
                    _TMDContainer.Data.mScaleValue = Math.Exp(_ScaleValuePercent) * 50 * _ScaleValueSave / 100;
                    _TMDContainer.ValidateChange(TMDimensionData.WETextureAction.kChangeTMScaleSlider);
                }
                // This notification is raised even while an update is in progress, so the slider
                // always shows the stored position.
                OnPropertyChanged("ScaleValuePercent");
            }
        }
        public bool ScaleSliderState
        {
            get { return _TMDContainer != null && _TMDContainer.Data.mScaleSliderState; }
        }
        public bool AutoAdjustState
        {
            get { return _TMDContainer != null && _TMDContainer.Data.mAutoAdjustState; }
        }
        public bool HRepeat
        {
            // The repeat, mirror, flip and spacing setters below all follow the same
            // write-then-validate pattern with their own action.
            get { return _TMDContainer != null && _TMDContainer.Data.mHRepeat; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _TMDContainer.Data.mHRepeat = value;
                    _TMDContainer.ValidateChange(TMDimensionData.WETextureAction.kChangeTMHRepeatBox);
                }
            }
        }
        public bool VRepeat
        {
            get { return _TMDContainer != null && _TMDContainer.Data.mVRepeat; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _TMDContainer.Data.mVRepeat = value;
                    _TMDContainer.ValidateChange(TMDimensionData.WETextureAction.kChangeTMVRepeatBox);
                }
            }
        }
        public bool RepeatState
        {
            get { return _TMDContainer != null && _TMDContainer.Data.mRepeatState; }
        }
        public bool XMirror
        {
            get { return _TMDContainer != null && _TMDContainer.Data.mXMirror; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _TMDContainer.Data.mXMirror = value;
                    _TMDContainer.ValidateChange(TMDimensionData.WETextureAction.kChangeTMXMirrorBox);
                }
            }
        }
        public bool YMirror
        {
            get { return _TMDContainer != null && _TMDContainer.Data.mYMirror; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _TMDContainer.Data.mYMirror = value;
                    _TMDContainer.ValidateChange(TMDimensionData.WETextureAction.kChangeTMYMirrorBox);
                }
            }
        }
        public bool XMirrorState
        {
            get { return _TMDContainer != null && _TMDContainer.Data.mXMirrorState; }
        }
        public bool YMirrorState
        {
            get { return _TMDContainer != null && _TMDContainer.Data.mYMirrorState; }
        }
        public bool HFlip
        {
            get { return _TMDContainer != null && _TMDContainer.Data.mHFlip; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _TMDContainer.Data.mHFlip = value;
                    _TMDContainer.ValidateChange(TMDimensionData.WETextureAction.kChangeTMHFlipBox);
                }
            }
        }
        public bool VFlip
        {
            get { return _TMDContainer != null && _TMDContainer.Data.mVFlip; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _TMDContainer.Data.mVFlip = value;
                    _TMDContainer.ValidateChange(TMDimensionData.WETextureAction.kChangeTMVFlipBox);
                }
            }
        }
        public bool FlipState
        {
            get { return _TMDContainer != null && _TMDContainer.Data.mFlipState; }
        }
        public double HSpacing
        {
            get { return (_TMDContainer != null ? _TMDContainer.Data.mHSpacing : 0.0); }
            set
            {
                if (!_UpdateInProgress)
                {
                    _TMDContainer.Data.mHSpacing = value;
                    _TMDContainer.ValidateChange(TMDimensionData.WETextureAction.kChangeTMHSpacingEdit);
                }
            }
        }
        public double VSpacing
        {
            get { return (_TMDContainer != null ? _TMDContainer.Data.mVSpacing : 0.0); }
            set
            {
                if (!_UpdateInProgress)
                {
                    _TMDContainer.Data.mVSpacing = value;
                    _TMDContainer.ValidateChange(TMDimensionData.WETextureAction.kChangeTMVSpacingEdit);
                }
            }
        }
        public bool SpacingLinked
        {
            get { return _TMDContainer != null && _TMDContainer.Data.mSpacingLinked; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _TMDContainer.Data.mSpacingLinked = value;
                    _TMDContainer.ValidateChange(TMDimensionData.WETextureAction.kChangeTMSpacingLinked);
                }
            }
        }
        public bool SpacingState
        {
            get { return _TMDContainer != null && _TMDContainer.Data.mSpacingState; }
        }
        
        public ICommand HelpClick
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    AppManager.Instance.LaunchHelp(WHelpType.WHELP_INSPECTOR_TEXTURE_DIMENSION);
                });
            }
        }
        /// <summary>
        /// Sends only the auto-adjust action; no data field is written first.
        /// </summary>
        public ICommand AutoAdjust
        {
            get
            {
                return new RelayCommand((x) =>
                {
                    _TMDContainer.ValidateChange(TMDimensionData.WETextureAction.kChangeTMAutoAdjustBtn);
                });
            }
        }
        /// <summary>
        /// Bound to the end of a slider drag. For example, if the drag left the scale at 6, the
        /// base becomes 6 and the slider returns to Log(2), so a following drag scales from 6.
        /// </summary>
        public ICommand EndScaleChanges
        {
           get
            {
                return new RelayCommand((x) =>
                {
                    _ScaleValueSave = _TMDContainer.Data.mScaleValue;
                    // Log(2) is the centre, where the formula in ScaleValuePercent returns the
                    // saved scale unchanged.
                    _ScaleValuePercent = Math.Log(2.0);
                    OnPropertyChanged("ScaleValuePercent");
                });
            }
        }

        public override void Initialise()
        {
            base.Initialise();
            // Clearing this makes the next open update take the container's current scale as the
            // new slider base.
            _Init = false;
            _InspectorType = SubInspector.SubInspectorType.Dimension;
            Renderer.Engine.Instance.WSubInspector.UIUpdateDimensionDialogParam += new SubInspector.UpdateDimensionDialogParamHandler(WSubInspector_UIUpdateDimensionDialogParam);
        }
        public override void Dispose()
        {
            base.Dispose();
            _TMDContainer = null;
            Renderer.Engine.Instance.WSubInspector.UIUpdateDimensionDialogParam -= new SubInspector.UpdateDimensionDialogParamHandler(WSubInspector_UIUpdateDimensionDialogParam);
        }
        private void WSubInspector_UIUpdateDimensionDialogParam(WCTMDimensionContainer Container)
        {
            if (Container.mIsOpen)
            {
                // The guard is raised before the container is swapped, so setters triggered by the
                // refresh write nothing.
                _UpdateInProgress = true;
                _TMDContainer = Container;
                // The base is captured only once; later updates during the same session leave the
                // slider base unchanged.
                if (!_Init)
                {
                    _ScaleValueSave = _TMDContainer.Data.mScaleValue;
                    _ScaleValuePercent = Math.Log(2.0);
                    _Init = true;
                }
                OnPropertyChanged();
                _UpdateInProgress = false;
                // The dialog is shown only after the data has been refreshed and the guard
                // lowered.
                IsOpen = true;
            }
        }

    }
}
