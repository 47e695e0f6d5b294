/*
 * Adds an open flag to the create-shader bridge. It overrides only Data's getter, which returns
 * the same field; the inherited setter still writes it.
 */
namespace Renderer
{
    public partial class WCCreateShaderContainer : CreateShaderDialogBridge
    {
        private bool isOpen;

        public bool mIsOpen
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return isOpen;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                isOpen = value;
            }
        }

        public override CreateShaderData Data { get => data; }
    }
}
