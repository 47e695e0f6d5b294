/*
 * Holds an insertion view's camera roll, its state flag, an architect-camera flag and five
 * step-enabled flags as pass-through properties over ViewDataBase. Every accessor returns or
 * stores its field with no check. A new instance therefore reports a roll of 0.0 and every flag
 * false until callers set them. The bool accessors carry one-byte marshalling attributes for
 * native callers.
 */
namespace Renderer
{
    using System.Runtime.InteropServices;

    public class InsertionViewData : ViewDataBase
    {
        /// <summary>
        /// Any double is kept, including values past a full turn or NaN. No wrapping happens here.
        /// </summary>
        private double cameraRoll;
        /// <summary>
        /// Not updated when cameraRoll changes, because the two are written through separate
        /// properties.
        /// </summary>
        private bool cameraRollState;
        private bool architectCamera;
        /// <summary>
        /// The five step flags are independent bools. Enabling one does not clear another, so any
        /// number of them can be true at once.
        /// </summary>
        private bool backgroundStepEnabled;
        private bool facadesStepEnabled;
        private bool stepEnabled2D;
        private bool adjustmentStepEnabled;
        private bool foregroundStepEnabled;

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

        public bool mBackgroundStepEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.backgroundStepEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.backgroundStepEnabled = value;
            }
        }

        public bool mFacadesStepEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.facadesStepEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.facadesStepEnabled = value;
            }
        }

        /// <summary>
        /// Backed by stepEnabled2D, the one field in this class whose name does not follow its
        /// property's name.
        /// </summary>
        public bool m2DStepEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.stepEnabled2D;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.stepEnabled2D = value;
            }
        }

        public bool mAdjustmentStepEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.adjustmentStepEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.adjustmentStepEnabled = value;
            }
        }

        public bool mForegroundStepEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.foregroundStepEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.foregroundStepEnabled = value;
            }
        }
    }
}
