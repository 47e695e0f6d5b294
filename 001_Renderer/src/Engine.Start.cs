using System.Runtime.InteropServices;
using RenderWindow;

namespace Renderer
{
    public partial class Engine
    {
        /// <summary>
        /// Whether Init has started the render engine.
        /// </summary>
        public bool IsInitialized { get; private set; }

        /// <summary>
        /// Starts the render engine once, as the native application did when it was created: it
        /// makes the document, the cameras, the sub-inspector, undo/redo, the list managers, the
        /// preferences and every container with its native dialog and data, and sends the first
        /// data (the containers, the lists, the inspector, the units). Then the licence check runs
        /// (CanStartupApplication); its answer is returned, and the program quits when it is false.
        /// The program subscribes UIShowLicenseChoiceDialog before, since the check asks through it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Init()
        {
            if (!this.IsInitialized)
            {
                RenderApplication.Start();
                this.CurrentApplication = (WCApplication4*)Wrap.SP().ToPointer();
                this.IsInitialized = true;
            }
            return this.CanStartupApplication();
        }

        /// <summary>
        /// The interface shows (or hides) the inspector of the given kind: the engine opens it on
        /// its current item (UpdateInspector, then the item's Update...Data).
        /// </summary>
        public void SetInspector(WEInspectorKind Kind, [MarshalAs(UnmanagedType.U1)] bool ShowInspector)
        {
            XCScene.SetInspector(Kind, ShowInspector);
        }

        /// <summary>
        /// Called by the native licence check to ask the user what to do without a licence.
        /// </summary>
        internal WELicenseAnswer ShowLicenseChoiceDialog(bool DemoAvailable, string Message)
        {
            return raise_UIShowLicenseChoiceDialog(DemoAvailable, Message);
        }
    }
}
