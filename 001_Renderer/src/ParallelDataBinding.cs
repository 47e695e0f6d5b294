/*
 * Ties one ParallelData object to a native parallel-view data pointer and a native inspector
 * pointer, and leaves the native-to-managed copy and the view-action check to subclasses.
 * InitInspector sets the inspector and data together. The native data pointer is set only through
 * DataBase.
 */
namespace Renderer
{
    using System;
    using System.Runtime.InteropServices;

    public abstract class ParallelDataBinding
    {
        private ParallelData managedData;
        /// <summary>
        /// Only stored and returned. Nothing here allocates, frees, dereferences or null-checks
        /// either pointer.
        /// </summary>
        private unsafe XCParallelViewData* nativeData;
        private unsafe WCParallelInspector* inspector;

        public ParallelDataBinding()
        {
        }

        public abstract unsafe void ToManaged(XCParallelViewData* Source);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool ValidateChange(ViewDataBase.WEViewAction Action);

        protected ParallelData data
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

        public virtual ParallelData Data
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

        public unsafe XCParallelViewData* DataBase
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

        public unsafe WCParallelInspector* Inspector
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

        public virtual unsafe void InitInspector(WCParallelInspector* Inspector, ParallelData Data)
        {
            this.inspector = Inspector;
            // Uses the virtual Data setter, so an override of that setter would run here.
            this.Data = Data;
        }
    }
}
