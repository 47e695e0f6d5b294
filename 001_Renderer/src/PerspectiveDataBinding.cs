/*
 * Ties one PerspectiveData object to a native perspective data pointer and a native inspector
 * pointer. The native-to-managed copy and the view-action check are left to subclasses.
 * InitInspector sets the inspector and data together, while the native data pointer is set only
 * through DataBase.
 */
namespace Renderer
{
    using System;
    using System.Runtime.InteropServices;

    public abstract class PerspectiveDataBinding
    {
        private PerspectiveData managedData;
        /// <summary>
        /// Only stored and returned. This class never allocates, frees, dereferences or null-checks
        /// either pointer.
        /// </summary>
        private unsafe XCPerspectiveData* nativeData;
        private unsafe WCPerspectiveInspector* inspector;

        public PerspectiveDataBinding()
        {
        }

        public abstract unsafe void ToManaged(XCPerspectiveData* Source);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool ValidateChange(ViewDataBase.WEViewAction Action);

        protected PerspectiveData data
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

        public virtual PerspectiveData Data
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

        public unsafe XCPerspectiveData* DataBase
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

        public unsafe WCPerspectiveInspector* Inspector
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

        public virtual unsafe void InitInspector(WCPerspectiveInspector* Inspector, PerspectiveData Data)
        {
            this.inspector = Inspector;
            // Assigns through the virtual Data setter, so an override of that setter would run
            // here.
            this.Data = Data;
        }
    }
}
