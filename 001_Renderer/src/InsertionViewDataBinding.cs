/*
 * Ties one InsertionViewData object to a native data pointer and a native inspector pointer, and
 * leaves the native-to-managed copy and the check of a view action to subclasses. InitInspector
 * sets the inspector and the managed data together. The native data pointer is set only through
 * DataBase.
 */
namespace Renderer
{
    using System;
    using System.Runtime.InteropServices;

    public abstract class InsertionViewDataBinding
    {
        private InsertionViewData managedData;
        /// <summary>
        /// Only stored and returned. This class never allocates, frees, dereferences or null-checks
        /// either pointer.
        /// </summary>
        private unsafe XCInsertionViewData* nativeData;
        private unsafe WCInsertionInspector* inspector;

        public InsertionViewDataBinding()
        {
        }

        public abstract unsafe void ToManaged(XCInsertionViewData* Source);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool ValidateChange(ViewDataBase.WEViewAction Action);

        protected InsertionViewData data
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

        public virtual InsertionViewData Data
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

        public unsafe XCInsertionViewData* DataBase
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

        public unsafe WCInsertionInspector* Inspector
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

        public virtual unsafe void InitInspector(WCInsertionInspector* Inspector, InsertionViewData Data)
        {
            this.inspector = Inspector;
            // Goes through the virtual Data setter, so an override of that setter would run here.
            this.Data = Data;
        }
    }
}
