/*
 * A render-parameter container that forwards four dialog actions to native routines on Module1,
 * each time casting the inherited Inspector pointer to XCRenderParamDialog*. Inspector is normally
 * set through InitInspector before these are called, since each method passes it on without
 * checking it.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
 public partial class WCRenderParamContainer : RenderParamBase
    {
        public bool mIsOpen { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// Overriding only the getter keeps the base setter, so assignments through Data still
        /// work, and both paths read the same base field.
        /// </summary>
        public override RenderParamData Data
        {
            get
            {
                return data;
            }
        }

        // ============================================================================
        // ============================================================================
        public void UseDefault()
        {
            unsafe {
                // The pointer is reinterpreted as XCRenderParamDialog* with no conversion, so a
                // null Inspector is passed through as null.
                Module1.WCRenderParamDialog_UseDefault((XCRenderParamDialog*)Inspector);
            }
        }

        // ============================================================================
        // ============================================================================
        public void SetDefault()
        {
            unsafe
            {
                Module1.WCRenderParamDialog_SetDefault((XCRenderParamDialog*)Inspector);
            }
        }

        // ============================================================================
        // ============================================================================
        public void MultiplySize()
        {
            unsafe
            {
                Module1.WCRenderParamDialog_MultiplySize((XCRenderParamDialog*)Inspector);
            }
        }

        // ============================================================================
        // ============================================================================
        public void DivideSize()
        {
            unsafe
            {
                Module1.WCRenderParamDialog_DivideSize((XCRenderParamDialog*)Inspector);
            }
        }
    }
}
