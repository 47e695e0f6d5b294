/*
 * Binds a debug test dialog to a WCTestContainer that the engine's sub-inspector pushes through
 * its UIUpdateDebugParam event. Initialise subscribes to that event. Each event whose container is
 * open stores the container, rebuilds the four cached colours, raises a property change and marks
 * the dialog open. The slider, check box and text field getters read straight from the container's
 * Data, and return 0.0, false or an empty string until a container has arrived. Setters write the
 * edited value into Data and call ValidateChange with the matching WETestAction, but only while
 * _UpdateInProgress is false, so values loaded from the engine are not sent back; Dispose drops
 * the container and unsubscribes.
 */
using WindowsStyle.Commands;
using System.Windows.Media;
using WindowsStyle.ViewModel;
using Renderer;
using static Renderer.SubInspector;
using System.Windows.Input;
using AlhenaUINet.Wrapper;
using static Renderer.TestData;
using WindowsStyle;

namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
    /// <summary>
    /// Dialog view model whose state lives in the engine-owned container; apart from the four
    /// colours it keeps no copies of the values it exposes.
    /// </summary>
    public class VMDialogTest : VMBaseDialog
    {
        /// <summary>
        /// Last open container received from the engine. It stays null until the first such update
        /// and is reset to null by Dispose; the getters check it, the setters do not.
        /// </summary>
        private WCTestContainer _TContainer;
        #region Properties

        /// <summary>
        /// Cached colour built from the container's red, green and blue bytes. Only
        /// WSubInspector_UIUpdateDebugParam refreshes it, so the getter shows the last loaded value
        /// rather than the last value set.
        /// </summary>
        Color _Color1;
        /// <summary>
        /// Getter returns the cached colour; the setter writes through to the container instead of
        /// updating the cache.
        /// </summary>
        public Color Color1
        {
            get { return _Color1; }
            // Only the R, G and B channels are stored, so alpha is dropped: setting (A=128, R=200,
            // G=10, B=30) stores 200, 10 and 30, raises kColorWell1, and the next reload through
            // Color.FromRgb yields the same colour with alpha 255.
            set { if (!_UpdateInProgress) { _TContainer.Data.mColor1Red = value.R; _TContainer.Data.mColor1Green = value.G; _TContainer.Data.mColor1Blue = value.B; _TContainer.ValidateChange(WETestAction.kColorWell1); } }
        }

        Color _Color2;
        /// <summary>
        /// Same write-through as Color1, using the colour-2 bytes and kColorWell2.
        /// </summary>
        public Color Color2
        {
            get { return _Color2; }
            set { if (!_UpdateInProgress) { _TContainer.Data.mColor2Red = value.R; _TContainer.Data.mColor2Green = value.G; _TContainer.Data.mColor2Blue = value.B; _TContainer.ValidateChange(WETestAction.kColorWell2); } }
        }

        Color _Color3;
        /// <summary>
        /// Same write-through as Color1, using the colour-3 bytes and kColorWell3.
        /// </summary>
        public Color Color3
        {
            get { return _Color3; }
            set { if (!_UpdateInProgress) { _TContainer.Data.mColor3Red = value.R; _TContainer.Data.mColor3Green = value.G; _TContainer.Data.mColor3Blue = value.B; _TContainer.ValidateChange(WETestAction.kColorWell3); } }
        }

        Color _Color4;
        /// <summary>
        /// Same write-through as Color1, using the colour-4 bytes and kColorWell4.
        /// </summary>
        public Color Color4
        {
            get { return _Color4; }
            set { if (!_UpdateInProgress) { _TContainer.Data.mColor4Red = value.R; _TContainer.Data.mColor4Green = value.G; _TContainer.Data.mColor4Blue = value.B; _TContainer.ValidateChange(WETestAction.kColorWell4); } }
        }

		/// <summary>
		/// Read-only; an empty string before any container has been received.
		/// </summary>
		public string ConfigName
		{ get { if(_TContainer != null)	{ return _TContainer.Data.mConfigName; } else { return ""; } } }

		/// <summary>
		/// Each of the twelve slider properties reads its value live from Data, so it is current
		/// whenever a binding re-reads it. A set stores the value and raises the matching kSlider
		/// action, unless a reload is in progress.
		/// </summary>
		public double SliderValue1
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderValue1; } else { return 0.0; } } set { if(!_UpdateInProgress) { _TContainer.Data.mSliderValue1 = value; _TContainer.ValidateChange(WETestAction.kSlider1); } } }
		public double SliderValue2
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderValue2; } else { return 0.0; } } set { if(!_UpdateInProgress) { _TContainer.Data.mSliderValue2 = value; _TContainer.ValidateChange(WETestAction.kSlider2); } } }
		public double SliderValue3
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderValue3; } else { return 0.0; } } set { if(!_UpdateInProgress) { _TContainer.Data.mSliderValue3 = value; _TContainer.ValidateChange(WETestAction.kSlider3); } } }
		public double SliderValue4
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderValue4; } else { return 0.0; } } set { if(!_UpdateInProgress) { _TContainer.Data.mSliderValue4 = value; _TContainer.ValidateChange(WETestAction.kSlider4); } } }
		public double SliderValue5
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderValue5; } else { return 0.0; } } set { if(!_UpdateInProgress) { _TContainer.Data.mSliderValue5 = value; _TContainer.ValidateChange(WETestAction.kSlider5); } } }
		public double SliderValue6
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderValue6; } else { return 0.0; } } set { if(!_UpdateInProgress) { _TContainer.Data.mSliderValue6 = value; _TContainer.ValidateChange(WETestAction.kSlider6); } } }
		public double SliderValue7
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderValue7; } else { return 0.0; } } set { if(!_UpdateInProgress) { _TContainer.Data.mSliderValue7 = value; _TContainer.ValidateChange(WETestAction.kSlider7); } } }
		public double SliderValue8
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderValue8; } else { return 0.0; } } set { if(!_UpdateInProgress) { _TContainer.Data.mSliderValue8 = value; _TContainer.ValidateChange(WETestAction.kSlider8); } } }
		public double SliderValue9
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderValue9; } else { return 0.0; } } set { if(!_UpdateInProgress) { _TContainer.Data.mSliderValue9 = value; _TContainer.ValidateChange(WETestAction.kSlider9); } } }
		public double SliderValue10
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderValue10; } else { return 0.0; } } set { if(!_UpdateInProgress) { _TContainer.Data.mSliderValue10 = value; _TContainer.ValidateChange(WETestAction.kSlider10); } } }
		public double SliderValue11
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderValue11; } else { return 0.0; } } set { if(!_UpdateInProgress) { _TContainer.Data.mSliderValue11 = value; _TContainer.ValidateChange(WETestAction.kSlider11); } } }
		public double SliderValue12
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderValue12; } else { return 0.0; } } set { if(!_UpdateInProgress) { _TContainer.Data.mSliderValue12 = value; _TContainer.ValidateChange(WETestAction.kSlider12); } } }

		/// <summary>
		/// Read-only range bounds for the twelve sliders. With no container, both Min and Max read
		/// 0.0, which gives every slider an empty range until the first update arrives.
		/// </summary>
		public double SliderMin1
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMin1; } else { return 0.0; } } }
		public double SliderMax1
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMax1; } else { return 0.0; } } }
		public double SliderMin2
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMin2; } else { return 0.0; } } }
		public double SliderMax2
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMax2; } else { return 0.0; } } }
		public double SliderMin3
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMin3; }  else { return 0.0; } } }
		public double SliderMax3
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMax3; } else { return 0.0; } } }
		public double SliderMin4
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMin4; } else { return 0.0; } } }
		public double SliderMax4
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMax4; } else { return 0.0; } } }
		public double SliderMin5
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMin5; } else { return 0.0; } } }
		public double SliderMax5
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMax5; } else { return 0.0; } } }
		public double SliderMin6
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMin6; } else { return 0.0; } } }
		public double SliderMax6
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMax6; } else { return 0.0; } } }
		public double SliderMin7
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMin7; } else { return 0.0; } } }
		public double SliderMax7
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMax7; } else { return 0.0; } } }
		public double SliderMin8
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMin8; } else { return 0.0; } } }
		public double SliderMax8
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMax8; } else { return 0.0; } } }
		public double SliderMin9
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMin9; } else { return 0.0; } } }
		public double SliderMax9
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMax9; } else { return 0.0; } } }
		public double SliderMin10
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMin10; } else { return 0.0; } } }
		public double SliderMax10
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMax10; } else { return 0.0; } } }
		public double SliderMin11
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMin11; } else { return 0.0; } } }
		public double SliderMax11
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMax11; } else { return 0.0; } } }
		public double SliderMin12
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMin12; } else { return 0.0; } } }
		public double SliderMax12
		{ get { if(_TContainer != null) { return _TContainer.Data.mSliderMax12; } else { return 0.0; } } }

        /// <summary>
        /// Four check boxes follow the slider pattern: a live read with false as the fallback, and
        /// a guarded write that raises the matching kCheckBox action.
        /// </summary>
        public bool CheckBoxValue1
        { get { if (_TContainer != null) { return _TContainer.Data.mCheckBoxValue1; } return false; } set{ if (!_UpdateInProgress) { _TContainer.Data.mCheckBoxValue1 = value; _TContainer.ValidateChange(WETestAction.kCheckBox1); } } }
		public bool CheckBoxValue2
		{ get { if (_TContainer != null) { return _TContainer.Data.mCheckBoxValue2; } return false; } set{ if (!_UpdateInProgress) { _TContainer.Data.mCheckBoxValue2 = value; _TContainer.ValidateChange(WETestAction.kCheckBox2); } } }
		public bool CheckBoxValue3
		{ get { if (_TContainer != null) { return _TContainer.Data.mCheckBoxValue3; } return false; } set{ if (!_UpdateInProgress) { _TContainer.Data.mCheckBoxValue3 = value; _TContainer.ValidateChange(WETestAction.kCheckBox3); } } }
		public bool CheckBoxValue4
		{ get { if (_TContainer != null) { return _TContainer.Data.mCheckBoxValue4; } return false; } set{ if (!_UpdateInProgress) { _TContainer.Data.mCheckBoxValue4 = value; _TContainer.ValidateChange(WETestAction.kCheckBox4); } } }

		/// <summary>
		/// Four text fields follow the same pattern, with an empty string as the fallback and the
		/// matching kTextField action on a guarded write.
		/// </summary>
		public string TextFieldStringValue1
		{ get { if(_TContainer != null) { return _TContainer.Data.mTextFieldStringValue1; } else { return ""; } } set { if(!_UpdateInProgress) { _TContainer.Data.mTextFieldStringValue1 = value; _TContainer.ValidateChange(WETestAction.kTextField1); } } }
		public string TextFieldStringValue2
		{ get { if(_TContainer != null) { return _TContainer.Data.mTextFieldStringValue2; } else { return ""; } } set { if(!_UpdateInProgress) { _TContainer.Data.mTextFieldStringValue2 = value; _TContainer.ValidateChange(WETestAction.kTextField2); } } }
		public string TextFieldStringValue3
		{ get { if(_TContainer != null) { return _TContainer.Data.mTextFieldStringValue3; } else { return ""; } } set { if(!_UpdateInProgress) { _TContainer.Data.mTextFieldStringValue3 = value; _TContainer.ValidateChange(WETestAction.kTextField3); } } }
		public string TextFieldStringValue4
		{ get { if(_TContainer != null) { return _TContainer.Data.mTextFieldStringValue4; } else { return ""; } } set { if(!_UpdateInProgress) { _TContainer.Data.mTextFieldStringValue4 = value; _TContainer.ValidateChange(WETestAction.kTextField4); } } }



        #endregion

		#region Command Properties
		/// <summary>
		/// Builds a new RelayCommand on every read; the command ignores its parameter and asks
		/// AppManager to launch help of type WHelpType.PathTracing.
		/// </summary>
		public ICommand HelpClick { get { return new RelayCommand(x => { AppManager.Instance.LaunchHelp(WHelpType.PathTracing); }); } }
		#endregion

		#region Methods

		/// <summary>
		/// Runs the base setup first, then tags this dialog as the Debug sub-inspector and starts
		/// listening for container updates.
		/// </summary>
		public override void Initialise()
        {
            base.Initialise();
            _InspectorType = SubInspectorType.Debug;
            // Until this subscription exists, _TContainer stays null, so every getter returns its
            // fallback and the colours keep their default values.
            Engine.Instance.WSubInspector.UIUpdateDebugParam += new SubInspector.UpdateDebugParamHandler(WSubInspector_UIUpdateDebugParam);
        }

        /// <summary>
        /// Clears the container before unsubscribing, so a getter read after disposal returns its
        /// fallback value.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _TContainer = null;
			// Removal works with a new delegate instance because .NET delegates compare equal when
			// they share the same target and method.
			Engine.Instance.WSubInspector.UIUpdateDebugParam -= new SubInspector.UpdateDebugParamHandler(WSubInspector_UIUpdateDebugParam);
        }

        /// <summary>
        /// Handler for engine updates. A container whose mIsOpen is false is ignored entirely,
        /// leaving the previous container, the cached colours and IsOpen as they were.
        /// </summary>
        private void WSubInspector_UIUpdateDebugParam(WCTestContainer Container)
        {
            if(Container.mIsOpen)
            {
                // Raised before anything is loaded, so any property setter triggered while the
                // bindings refresh returns early instead of writing values back and calling
                // ValidateChange.
                _UpdateInProgress = true;
                // Stored first because the colour rebuild below and every later getter read
                // through _TContainer.
                _TContainer = Container;
                //Load Container Data
                _Color1 = System.Windows.Media.Color.FromRgb(_TContainer.Data.mColor1Red, _TContainer.Data.mColor1Green, _TContainer.Data.mColor1Blue);
                // Color.FromRgb always sets alpha to 255, whatever alpha a setter received
                // earlier.
                _Color2 = System.Windows.Media.Color.FromRgb(_TContainer.Data.mColor2Red, _TContainer.Data.mColor2Green, _TContainer.Data.mColor2Blue);
                _Color3 = System.Windows.Media.Color.FromRgb(_TContainer.Data.mColor3Red, _TContainer.Data.mColor3Green, _TContainer.Data.mColor3Blue);
                _Color4 = System.Windows.Media.Color.FromRgb(_TContainer.Data.mColor4Red, _TContainer.Data.mColor4Green, _TContainer.Data.mColor4Blue);
				// Called with no property name once all four colours are rebuilt; it is the only
				// change notification this handler raises.
				OnPropertyChanged();
                // Cleared only after the notification, so edits the user makes afterwards reach
                // the container again.
                _UpdateInProgress = false;
                // Set last, after the data has loaded, so the dialog is marked open only once its
                // values are in place.
                IsOpen = true;
            }
        }
        #endregion
    }
}
