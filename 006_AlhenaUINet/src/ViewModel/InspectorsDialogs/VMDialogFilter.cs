using Renderer;

namespace AlhenaUINet.ViewModel.InspectorsDialogs
{
    /// <summary>
    /// Filter dialog: its Apply and Cancel close the engine's filter panel.
    /// </summary>
    public class VMDialogFilter : VMBaseDialog
    {
        public override void Initialise()
        {
            base.Initialise();

            // Tells the base dialog which sub-inspector this dialog belongs to.
            _InspectorType = SubInspector.SubInspectorType.FilterParam;
        }
    }
}
