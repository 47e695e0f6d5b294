/*
 * Exposes the engine's billboard texture mapping data to WPF bindings. Getters read straight from
 * the container the engine last pushed, and fall back to 0 or false until one has arrived. Setters
 * write into that container and call ValidateChange with a matching action. When the engine raises
 * UIUpdateBillboardTextureMappingData, the handler swaps in the new container and re-notifies
 * while the shared _UpdateInProgress flag is set, so setters fired by the refresh do not echo
 * values back. Initialise and Dispose pair the event subscription.
 */
using System.Windows;
using System.Windows.Media;

using AlhenaUINet.Wrapper;
using WindowsStyle.EventCommunication;
using WindowsStyle.Commands;
using Renderer;

namespace AlhenaUINet.ViewModel.InspectorsBox
{
	public class VMBoxBillboardTextureMapping : VMBase
	{
		/// <summary>
		/// Null until the first engine update; the getters guard against that, but the setters do
		/// not, so a write before any update throws NullReferenceException.
		/// </summary>
		private WCBillboardTextureMappingContainer _BTMContainer;

		private System.Windows.Media.Color _MixColor;
        /// <summary>
        /// The getter returns a cached copy built in the update handler; the setter writes only R,
        /// G and B into the container, ignores alpha, and leaves the cache unchanged until the next
        /// update.
        /// </summary>
        public System.Windows.Media.Color MixColor { get { return _MixColor; } 
			set
			{
				if (!_UpdateInProgress)
				{
                    _BTMContainer.Data.mColorRed = value.R;
                    _BTMContainer.Data.mColorGreen = value.G;
                    _BTMContainer.Data.mColorBlue = value.B;
                    // Undoable comes from VMBase: OnStartManipulation sets it true and
                    // OnManipulate sets it false, so the flag copied here depends on which of the
                    // two ran last.
                    _BTMContainer.Data.mUndoable = this.Undoable;
                    _BTMContainer.ValidateChange(BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMColorMergingColor);
				}
			}
        }
        public bool UseColorMerging { get { return _BTMContainer != null && _BTMContainer.Data.mUseColorMerging; } 
            set 
            {
                if (!_UpdateInProgress)
                {
                    _BTMContainer.Data.mUseColorMerging = value;
                    // Unlike the other setters, this change is always marked undoable, whatever
                    // the current Undoable value is.
                    _BTMContainer.Data.mUndoable = true;
                    _BTMContainer.ValidateChange(BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMColorMergingBox);
                }
            }
        }
        public bool HFlip { get { return _BTMContainer != null && _BTMContainer.Data.mHFlip; } 
            set
            {
                if (!_UpdateInProgress)
                {
                    // Neither flip setter touches mUndoable, so the flag keeps whatever value the
                    // data last held.
                    _BTMContainer.Data.mHFlip = value;
                    _BTMContainer.ValidateChange(BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMHFlipBox);
                }
            }
        }
        public bool VFlip { get { return _BTMContainer != null && _BTMContainer.Data.mVFlip; } 
            set
            {
                if (!_UpdateInProgress)
                {
                    _BTMContainer.Data.mVFlip = value;
                    _BTMContainer.ValidateChange(BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMVFlipBox);
                }
            }
        }
        public bool FlipState { get { return _BTMContainer != null && _BTMContainer.Data.mFlipState; } }

        public double BrightnessSliderMin { get { return _BTMContainer != null ? _BTMContainer.Data.mBrightnessSliderMin : 0; } }
        public double BrightnessSliderMax { get { return _BTMContainer != null ? _BTMContainer.Data.mBrightnessSliderMax : 0; } }
        public double BrightnessValue { get { return _BTMContainer != null ? _BTMContainer.Data.mBrightnessValue : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _BTMContainer.Data.mBrightnessValue = value;
                    _BTMContainer.Data.mUndoable = this.Undoable;
                    _BTMContainer.ValidateChange(BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMBrightness);
                }
            }
        }
        public double ContrastSliderMin { get { return _BTMContainer != null ? _BTMContainer.Data.mContrastSliderMin : 0; } }
        public double ContrastSliderMax { get { return _BTMContainer != null ? _BTMContainer.Data.mContrastSliderMax : 0; } }
        public double ContrastValue { get { return _BTMContainer != null ? _BTMContainer.Data.mContrastValue : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _BTMContainer.Data.mContrastValue = value;
                    _BTMContainer.Data.mUndoable = this.Undoable;
                    _BTMContainer.ValidateChange(BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMContrast);
                }
            }
        }

        public double TransparencySliderMin { get { return _BTMContainer != null ? _BTMContainer.Data.mTransparencySliderMin : 0; } }
        public double TransparencySliderMax { get { return _BTMContainer != null ? _BTMContainer.Data.mTransparencySliderMax : 0; } }
        public double TransparencySliderValue { get { return _BTMContainer != null ? _BTMContainer.Data.mTransparencySliderValue : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _BTMContainer.Data.mTransparencySliderValue = value;
                    _BTMContainer.Data.mUndoable = this.Undoable;
                    _BTMContainer.ValidateChange(BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMTransparencySlider);
                }
            }
        }
        /// <summary>
        /// Integer counterpart of the transparency slider value, sent with its own action so the
        /// engine can tell an edit-box change from a slider change.
        /// </summary>
        public int TransparencyEditValue { get { return _BTMContainer != null ? _BTMContainer.Data.mTransparencyEditValue : 0; }
            set
            {
                if (!_UpdateInProgress)
                {
                    _BTMContainer.Data.mTransparencyEditValue = value;
                    _BTMContainer.Data.mUndoable = this.Undoable;
                    _BTMContainer.ValidateChange(BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMTransparencyValue);
                }
            }
        }
        public bool TransparencyState { get { return _BTMContainer != null && _BTMContainer.Data.mTransparencyState; } }
		#region Event

		public override void Initialise()
		{
			base.Initialise();

			Engine.Instance.UIUpdateBillboardTextureMappingData += Instance_UIUpdateBillboardTextureMappingData;
		}

		public override void Dispose()
		{
			base.Dispose();

			Engine.Instance.UIUpdateBillboardTextureMappingData -= Instance_UIUpdateBillboardTextureMappingData;
		}

		/// <summary>
		/// The handler switches to the newly pushed container each time, so later setter writes go
		/// to the latest container.
		/// </summary>
		private void Instance_UIUpdateBillboardTextureMappingData(WCBillboardTextureMappingContainer Container)
		{
            _UpdateInProgress = true;

            _BTMContainer = Container;

            // The colour is rebuilt from the three byte channels; FromRgb sets alpha to 255.
            _MixColor = System.Windows.Media.Color.FromRgb(Container.Data.mColorRed, Container.Data.mColorGreen, Container.Data.mColorBlue);

            // This runs while _UpdateInProgress is still true, so a setter that a binding triggers
            // during the refresh returns without calling ValidateChange.
            OnPropertyChanged();

            // Cleared only after notification; if OnPropertyChanged threw, the flag would stay set
            // and block every later setter.
            _UpdateInProgress = false;
        }
        #endregion
    }
}
