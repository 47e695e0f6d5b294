/*
 * Holds a perspective view's camera roll, its state flag and an architect-camera flag as
 * pass-through properties over ViewDataBase, with no checks. It has the same three members as the
 * start of InsertionViewData, but the two share no type other than ViewDataBase.
 */
namespace Renderer
{
    using System.Runtime.InteropServices;

    public class PerspectiveData : ViewDataBase
    {
        private double cameraRoll;
        private bool cameraRollState;
        /// <summary>
        /// Independent of the roll fields, and false on a new instance.
        /// </summary>
        private bool architectCamera;

        public double mCameraRoll
        {
            get
            {
                return this.cameraRoll;
            }
            set
            {
                this.cameraRoll = value;
            }
        }

        public bool mCameraRollState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.cameraRollState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.cameraRollState = value;
            }
        }

        public bool mArchitectCamera
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.architectCamera;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.architectCamera = value;
            }
        }
    }
}
