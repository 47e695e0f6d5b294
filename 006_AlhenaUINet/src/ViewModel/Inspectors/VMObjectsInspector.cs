using System.Windows.Input;

using Renderer;
using WindowsStyle.Commands;

namespace AlhenaUINet.ViewModel.Inspectors
{
    /// <summary>
    /// Objects inspector: its buttons open the object creation, texture dimension and material
    /// reassignment sub-inspectors; the boxes of the selected object hold their own data.
    /// </summary>
    public class VMObjectsInspector : VMBaseInspector
    {
        public ICommand OpenSubInspectorCreateObject
        {
            get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.CreateObject)); }
        }

        public ICommand OpenSubInspectorDimension
        {
            get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.Dimension)); }
        }

        public ICommand OpenSubInspectorReaffectMaterial
        {
            get { return new RelayCommand(x => Engine.Instance.WSubInspector.ShowSubInspector(SubInspector.SubInspectorType.ReaffectMaterial)); }
        }

        public override void Initialise()
        {
            base.Initialise();
            InspectorType = WEInspectorKind.kWEInspectorObject;
        }
    }
}
