//  WCUnitManager.cs
//  Alhena
//
namespace Renderer
{
    using Melravan;
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    public partial class WCUnitManager : IDisposable
    {
        /// <summary>
        /// Wraps a native av_UnitManager pointer for unit and precision settings, forwarding reads
        /// and writes through Module1 calls. set_unit also caches the unit in mCurrentUnit, while
        /// get_unit always asks the native side, so the two can differ if mCurrentUnit is assigned
        /// directly. The units list is a static field shared by every instance, and Dispose(true)
        /// calls DisposeManaged.
        /// </summary>
        private WEUnit mCurrentUnit_0;
        private bool mFocalInDegrees_1;
        private unsafe av_UnitManager* XCManager_2;
        /// <summary>
        /// Static and null at start; the read-only mUnitsPopup property returns this same shared
        /// list.
        /// </summary>
        public static ArrayList munitsPopup = null;

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
        }

        public WEUnit mCurrentUnit {
            get { return this.mCurrentUnit_0; }
            set { mCurrentUnit_0 = value; }
        }

        public bool mFocalInDegrees {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mFocalInDegrees_1; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mFocalInDegrees_1 = value; }
        }

        public unsafe WEUnit get_unit()
        {
            return (WEUnit) Module1.GetUnit(this.XCManager_2);
        }

      
        public unsafe void set_unit(WEUnit Unit)
        {
            mCurrentUnit_0 = Unit;
            // The cast goes by numeric value, so WEUnit and av_UnitManager.EUnit must list units
            // in the same order.
            Module1.SetUnit(this.XCManager_2, (av_UnitManager.EUnit) Unit);
        }

        public unsafe int get_precision()
        {
            return Module1.GetPrecision(this.XCManager_2);
        }

     
        public unsafe void set_precision(int inPrecision)
        {
            Module1.SetPrecision(this.XCManager_2, inPrecision);
        }

        public ArrayList mUnitsPopup {
            get { return munitsPopup; }
           
        }

        private unsafe av_UnitManager* XCManager {
            get { return XCManager_2; }
            set { XCManager_2 = value; }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public enum WEResult
        {
            kInvalid,
            kValid,
            kIncomplete
        }
    }

}
