using System.Windows.Input;

using Renderer;
using WindowsStyle.Commands;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.InspectorsBox
{
	/// <summary>
	/// View model for the texture mapping box of the shaders inspector; the engine pushes a container
	/// and each setter writes one field of it back, naming the changed field by its texture action.
	/// The settings button opens the dimension dialog, which holds the same data.
	/// </summary>
	public class VMBoxTextureMapping : VMBase
	{
		/// <summary>
		/// Null until the first engine update arrives; getters fall back to 0 or false until then,
		/// but setters dereference it directly.
		/// </summary>
		private WCTextureMappingContainer _TMContainer;

		public double ScaleValue
		{
			get { return _TMContainer != null ? _TMContainer.Data.mScaleValue : 0; }
			set { if (!_UpdateInProgress) { _TMContainer.Data.mScaleValue = value; _TMContainer.ValidateChange(TMDimensionData.WETextureAction.kChangeTMScaleValue); } }
		}
		public bool ScaleSliderState { get { return _TMContainer != null && _TMContainer.Data.mScaleSliderState; } }

		public bool HRepeat
		{
			get { return _TMContainer != null && _TMContainer.Data.mHRepeat; }
			set { if (!_UpdateInProgress) { _TMContainer.Data.mHRepeat = value; _TMContainer.ValidateChange(TMDimensionData.WETextureAction.kChangeTMHRepeatBox); } }
		}
		public bool VRepeat
		{
			get { return _TMContainer != null && _TMContainer.Data.mVRepeat; }
			set { if (!_UpdateInProgress) { _TMContainer.Data.mVRepeat = value; _TMContainer.ValidateChange(TMDimensionData.WETextureAction.kChangeTMVRepeatBox); } }
		}
		public bool RepeatState { get { return _TMContainer != null && _TMContainer.Data.mRepeatState; } }

		public bool HFlip
		{
			get { return _TMContainer != null && _TMContainer.Data.mHFlip; }
			set { if (!_UpdateInProgress) { _TMContainer.Data.mHFlip = value; _TMContainer.ValidateChange(TMDimensionData.WETextureAction.kChangeTMHFlipBox); } }
		}
		public bool VFlip
		{
			get { return _TMContainer != null && _TMContainer.Data.mVFlip; }
			set { if (!_UpdateInProgress) { _TMContainer.Data.mVFlip = value; _TMContainer.ValidateChange(TMDimensionData.WETextureAction.kChangeTMVFlipBox); } }
		}
		public bool FlipState { get { return _TMContainer != null && _TMContainer.Data.mFlipState; } }

		public ICommand OpenDimensionOptions
		{
			get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.Dimension)); }
		}

		#region Event

		public override void Initialise()
		{
			base.Initialise();

			// Removed in Dispose, or the engine singleton keeps this view model alive.
			Engine.Instance.UIUpdateTextureMappingData += Instance_UIUpdateTextureMappingData;
		}

		public override void Dispose()
		{
			base.Dispose();

			Engine.Instance.UIUpdateTextureMappingData -= Instance_UIUpdateTextureMappingData;
		}

		private void Instance_UIUpdateTextureMappingData(WCTextureMappingContainer Container)
		{
			// The engine may raise this off the UI thread; while the bindings refresh, the guard
			// keeps them from echoing the engine's values back as edits.
			DispatcherHelper.LaunchDispatcherAction(() =>
			{
				_UpdateInProgress = true;
				_TMContainer = Container;
				OnPropertyChanged();
				_UpdateInProgress = false;
			});
		}

		#endregion
	}
}
