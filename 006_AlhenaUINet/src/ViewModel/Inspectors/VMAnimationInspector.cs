/*
 * Every command getter builds a fresh RelayCommand that ignores its parameter. The help command
 * forwards to AppManager's LaunchHelp with the object-animation inspector topic. The four
 * sub-inspector commands each pass one SubInspectorType to the engine's
 * WSubInspector.ShowSubInspector. Initialise runs the base setup first and then tags the inspector
 * kind.
 */
using System.Windows.Input;

using Wrapper = AlhenaUINet.Wrapper;

using Renderer;
using WindowsStyle.Commands;


namespace AlhenaUINet.ViewModel.Inspectors
{
    /// <summary>
    /// Animation inspector; only offers help and opens the tone, filter, renderer and animation
    /// parameter sub-inspectors.
    /// </summary>
    public class VMAnimationInspector : VMBaseInspector
    {
        public ICommand HelpClick
        {
            get
            {
                // A new RelayCommand is created on every read of the property, so two reads give
                // two distinct command objects. The lambda's parameter x is never used.
                return new RelayCommand(x =>
                {
                    Wrapper.AppManager.Instance.LaunchHelp(WHelpType.kMainWindowObjectAnimationInspectorHelp);
                });
            }
        }

        public ICommand OpenSubInspectorToneOption
        {
            get
            {
                return new RelayCommand(x =>
                {
                    // The engine's sub-inspector manager chooses the panel from the enum value
                    // alone. No state from this view model is passed along.
                    Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.ToneSetting);
                });
            }
        }

        public ICommand OpenSubInspectorFilterOption
        {
            get
            {
                return new RelayCommand(x =>
                {
                    Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.FilterParam);
                });
            }
        }

        public ICommand OpenSubInspectorRendererOption
        {
            get
            {
                return new RelayCommand(x =>
                {
                    Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.RenderParam);
                });
            }
        }

        public ICommand OpenSubInspectorAnimationParameter
        {
            get
            {
                return new RelayCommand(x =>
                {
                    Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.AnimationParameter);
                });
            }
        }

        public override void Initialise()
        {
            base.Initialise();

            // This assignment comes after base.Initialise(). Whatever the base class did to
            // InspectorType, this value is the one left when Initialise returns.
            InspectorType = WEInspectorKind.kWEInspectorAnimation;
        }
    }
}
