/*
 * A tone-settings dialog exposes light-tone and dark-tone values with their ranges, all read from
 * a container that the sub-inspector manager sends. Initialise records the dialog's sub-inspector
 * type and subscribes to WSubInspector.UIUpdateToneSettingDialogParam. The handler acts only when
 * the container reports itself open: it stores the container, notifies bindings under the
 * _UpdateInProgress guard, then sets IsOpen. Each setter writes its value into Data and calls
 * ValidateChange. Dispose drops the container and unsubscribes, so getters fall back to 0.
 */
using System.Windows.Input;

using Wrapper = AlhenaUINet.Wrapper;

using Renderer;
using WindowsStyle.Commands;


namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
    public class VMDialogToneSetting : VMBaseDialog
    {
        WCToneSettingsContainer _TSContainer;

        public double LightTonesMin
        {
            get
            {
                return _TSContainer != null ? _TSContainer.Data.mLightTonesMin : 0;
            }
        }

        public double LightTonesMax
        {
            get
            {
                return _TSContainer != null ? _TSContainer.Data.mLightTonesMax : 0;
            }
        }

        public double LightTonesValue
        {
            get
            {
                return _TSContainer != null ? _TSContainer.Data.mLightTonesValue : 0;
            }
            set
            {
                if ((!_UpdateInProgress))
                {
                    _TSContainer.Data.mLightTonesValue = value;
                    // Unlike the shader panels, this setter writes no undo flag before
                    // ValidateChange.
                    _TSContainer.ValidateChange(ToneSettingsData.WEToneSettingsAction.kChangeToneSettingsLightTonesEdit);
                }
            }
        }

        public double DarkTonesMin
        {
            get
            {
                return _TSContainer != null ? _TSContainer.Data.mDarkTonesMin : 0;
            }
        }

        public double DarkTonesMax
        {
            get
            {
                return _TSContainer != null ? _TSContainer.Data.mDarkTonesMax : 0;
            }
        }

        public double DarkTonesValue
        {
            get
            {
                return _TSContainer != null ? _TSContainer.Data.mDarkTonesValue : 0;
            }
            set
            {
                if ((!_UpdateInProgress))
                {
                    _TSContainer.Data.mDarkTonesValue = value;
                    _TSContainer.ValidateChange(ToneSettingsData.WEToneSettingsAction.kChangeToneSettingsDarkTonesEdit);
                }
            }
        }

        public override void Initialise()
        {
            base.Initialise();

            _InspectorType = SubInspector.SubInspectorType.ToneSetting;

            Engine.Instance.WSubInspector.UIUpdateToneSettingDialogParam += new SubInspector.UpdateToneSettingDialogParamHandler(WSubInspector_UIUpdateToneSettingDialogParam);
        }

        public override void Dispose()
        {
            base.Dispose();

            // After Dispose every getter returns 0, because each one checks for a null container.
            _TSContainer = null;

            Engine.Instance.WSubInspector.UIUpdateToneSettingDialogParam -= new SubInspector.UpdateToneSettingDialogParamHandler(WSubInspector_UIUpdateToneSettingDialogParam);
        }

        void WSubInspector_UIUpdateToneSettingDialogParam(WCToneSettingsContainer Container)
        {
            // Events whose container has mIsOpen false are ignored completely. The stored
            // container is not replaced and IsOpen is not changed here.
            if (Container.mIsOpen)
            {
                // The handler runs directly with no dispatcher step. The guard still blocks
                // setters that are triggered by the notification below.
                _UpdateInProgress = true;

                _TSContainer = Container;
                
                OnPropertyChanged();

                _UpdateInProgress = false;

                // IsOpen is set only after the guard is cleared and the values are in place, so
                // the dialog opens with the new data already bound.
                IsOpen = true;
            }
        }

        public ICommand HelpClick
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // This command launches the help topic for the environment tone settings.
                    Wrapper.AppManager.Instance.LaunchHelp(WHelpType.kMainWindowEnvironementToneSettingsHelp);
                });
            }
        }
    }
}
