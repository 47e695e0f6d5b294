/*
 * An abstract base that keeps one RenderParamData object and two native pointers, one to an
 * XCRenderParameter and one to a WCRenderParamDialog, behind plain get/set properties.
 * InitInspector stores the dialog pointer and routes the data through the virtual Data setter, so
 * a subclass override of that setter would see the assignment.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
    public abstract class RenderParamBase
    {
        /// <summary>
        /// The protected data property and the public Data property both read and write this one
        /// field.
        /// </summary>
        private RenderParamData renderParamData;
        unsafe private XCRenderParameter* dataBase;
        unsafe private WCRenderParamDialog* inspector;

        public abstract unsafe void ToManaged(XCRenderParameter* Source);

        /// <summary>
        /// U1 marshals the result as a one-byte boolean when the method is called across interop.
        /// </summary>
        [return:MarshalAs(UnmanagedType.U1)]
        public abstract bool ValidateChange(RenderParamData.WEChangedWhat Action);

        protected RenderParamData data
        {
            get
            {
                return this.renderParamData;
            }
            set
            {
                this.renderParamData = value;
            }
        }
        public virtual RenderParamData Data
        {
            get
            {
                return this.renderParamData;
            }
            set
            {
                this.renderParamData = value;
            }
        }

        unsafe public XCRenderParameter* DataBase
        {
            get
            {
                return this.dataBase;
            }
            set
            {
                this.dataBase = value;
            }
        }

        unsafe public WCRenderParamDialog* Inspector
        {
            get
            {
                return this.inspector;
            }
            set
            {
                this.inspector = value;
            }
        }

        public virtual unsafe void InitInspector(WCRenderParamDialog* Inspector, RenderParamData Data)
        {
            this.inspector = Inspector;
            // This goes through Data rather than the field. WCRenderParamContainer overrides only
            // the getter, so the base setter still runs here.
            this.Data = Data;
        }

        public RenderParamBase()
        {
        }
    }
}
