// Namespaces that this program's `using` lines name and that hold nothing it uses. They are
// declared here, empty, so that those lines compile. AlhenaUINet.Common and AlhenaUINet.Preferences
// are left out on purpose: declared, they would hide Common.* and the Preferences type from the
// code inside AlhenaUINet.*, so their `using` lines were dropped instead.

namespace Alhena { }
namespace Alhena.Class { }
namespace Alhena.Properties { }
namespace Alhena.View { }
namespace AlhenaAPI { }
namespace AlhenaUI.Common { }
namespace AlhenaUI.Connectivity { }
namespace AlhenaUIGallery.Enumeration { }
namespace AlhenaUINet.Applications { }
namespace AlhenaUINet.Class { }
namespace AlhenaUINet.Connectivity { }
namespace AlhenaUINet.Controller.IC_Gallery { }
namespace AlhenaUINet.Converters { }
namespace AlhenaUINet.Datas { }
namespace AlhenaUINet.Enums { }
namespace AlhenaUINet.Interface.Inspectors.VRObject { }
namespace AlhenaUINet.Model.Apps { }
namespace AlhenaUINet.Mouldings { }
namespace AlhenaUINet.Mouldings.Controls { }
namespace AlhenaUINet.UserControls { }
namespace AlhenaUINet.View.ApplicationBox { }
namespace AlhenaUINet.View.Custom { }
namespace AlhenaUINet.View.Pages { }
namespace AlhenaUINet.View.SharingBox { }
namespace AlhenaUINet.ViewController { }
namespace AlhenaUINet.ViewModel.Commands { }
namespace AlhenaUINet.ViewModel.Containers { }
namespace AlhenaUINet.ViewModel.Helper { }
namespace AlhenaUINet.ViewModel.MainMenu { }
namespace AlhenaUINet.ViewModel.Properties { }
namespace AlhenaUINet.ViewModel.Snapshot { }
namespace AlhenaUINet.ViewModel.SubInspectors { }
namespace AlhenaUINet.ViewModel.ToolBars { }
namespace Artlantis.Net { }
namespace Common.Properties { }
namespace Common.Tools { }
namespace CommonDomaine.Tools { }
namespace External3DSurface { }
namespace Localization.XAML { }
namespace Microsoft.Windows.Controls.Ribbon { }
namespace mshtml { }
namespace NumericalStyle.Controls { }
namespace Objects { }
namespace ProductionEngine { }
namespace resources3DSurface { }
namespace Renderer.Debug { }
namespace Renderer.Options { }
namespace Renderer.Renderer { }
namespace Renderer.Shader { }
namespace Renderer.ShaderEditor { }
namespace Renderer.ToneData { }
namespace Renderer.Tools { }
namespace Renderer.TreeManager { }
namespace Renderer.TreeTools { }
namespace Renderer.TreeTools.ToolKit { }
namespace Renderer.VariantsPanel { }
namespace Renderer.validity { }
namespace WindowsStyle.Class { }
namespace WindowsStyle.Controls.ColorPicker { }
namespace WindowsStyle.Controls.DX { }
namespace WindowsStyle.Controls.MessageBoxE { }
namespace WindowsStyle.Controls.Slider { }
namespace WindowsStyle.ExtensionMethods { }
namespace WindowsStyle.MVVM { }
namespace WindowsStyle.PopUp { }
namespace WindowsStyle.Properties { }
namespace WindowsStyle.Resources.Drag { }
namespace WindowsStyle.Services { }
namespace WindowsStyle.Tools.Controls { }
namespace WindowsStyle.Tools.Platform { }
namespace WindowsStyle.TreeView { }
namespace WindowsStyle.Validation { }
namespace WindowsStyle.ViewModel { }
namespace WindowsStyle.WindowControl { }
namespace WindowsStyle.WS { }
namespace WindowsStyle.XamlConverter { }

// The targets of the `using X = AlhenaUINet.Tools.X;` aliases of the inspector views, which use
// none of them.
namespace AlhenaUINet.Tools
{
    internal static class CommandManager { }
    internal class CommandException : System.Exception { }
    internal static class Common { }
    internal static class WarningCodeTranslation { }
}
