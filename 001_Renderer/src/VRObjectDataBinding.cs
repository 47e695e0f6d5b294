/*
 * Ties one VRObjectData object to a native data pointer and a native inspector pointer, and leaves
 * the native-to-managed copy and the view-action check to subclasses. InitInspector sets the
 * inspector and data together. The native data pointer is set only through DataBase.
 */
namespace Renderer
{
    using System;
    using System.Runtime.InteropServices;

    public abstract class VRObjectDataBinding
    {
        private VRObjectData managedData;
        /// <summary>
        /// Only stored and returned. Nothing here allocates, frees, dereferences or null-checks
        /// either pointer.
        /// </summary>
        private unsafe XCVRObjectData* nativeData;
        private unsafe WCVRObjectInspector* inspector;

        public VRObjectDataBinding()
        {
        }

        public abstract unsafe void ToManaged(XCVRObjectData* Source);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool ValidateChange(ViewDataBase.WEViewAction Action);

        protected VRObjectData data
        {
            get
            {
                return this.managedData;
            }
            set
            {
                this.managedData = value;
            }
        }

        public virtual VRObjectData Data
        {
            get
            {
                return this.managedData;
            }
            set
            {
                this.managedData = value;
            }
        }

        public unsafe XCVRObjectData* DataBase
        {
            get
            {
                return this.nativeData;
            }
            set
            {
                this.nativeData = value;
            }
        }

        public unsafe WCVRObjectInspector* Inspector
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

        public virtual unsafe void InitInspector(WCVRObjectInspector* Inspector, VRObjectData Data)
        {
            this.inspector = Inspector;
            // Uses the virtual Data setter, so an override of that setter would run here.
            this.Data = Data;
        }
    }
}
