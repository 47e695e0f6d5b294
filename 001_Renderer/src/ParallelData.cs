/*
 * Holds a parallel view's projection type, model width and z-axis rotation, each with a bool state
 * flag, as pass-through properties over ViewDataBase. The rotation is kept twice, as an edit value
 * and a slider value, and each has an old copy beside it. No setter keeps any of these four in
 * step, and nothing is checked or clamped.
 */
namespace Renderer
{
    using System.Runtime.InteropServices;

    public class ParallelData : ViewDataBase
    {
        /// <summary>
        /// Starts at ProjFront, the enum's zero value, rather than ProjNone, because the field has
        /// no initializer. Any int cast to the enum can also be stored.
        /// </summary>
        private WEProjectedViewType projectedViewType;
        private bool projectedViewTypeState;
        /// <summary>
        /// Stored as given, so zero or negative widths are not rejected here.
        /// </summary>
        private double modelWidth;
        private bool modelWidthState;
        private double zAxisRotationEdit;
        /// <summary>
        /// Written only through mOldZAxisRotationEdit. Setting mZAxisRotationEdit from 30 to 45
        /// does not put 30 here, so a caller that wants the old value kept must store it first.
        /// </summary>
        private double oldZAxisRotationEdit;
        private double zAxisRotationSlider;
        /// <summary>
        /// Same rule for the slider pair: the old slider value changes only when its own property
        /// is set.
        /// </summary>
        private double oldZAxisRotationSlider;
        private bool zAxisRotationState;

        public WEProjectedViewType mProjectedViewType
        {
            get
            {
                return this.projectedViewType;
            }
            set
            {
                this.projectedViewType = value;
            }
        }

        public bool mProjectedViewTypeState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.projectedViewTypeState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.projectedViewTypeState = value;
            }
        }

        public double mModelWidth
        {
            get
            {
                return this.modelWidth;
            }
            set
            {
                this.modelWidth = value;
            }
        }

        public bool mModelWidthState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.modelWidthState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.modelWidthState = value;
            }
        }

        public double mZAxisRotationEdit
        {
            get
            {
                return this.zAxisRotationEdit;
            }
            set
            {
                this.zAxisRotationEdit = value;
            }
        }

        public double mOldZAxisRotationEdit
        {
            get
            {
                return this.oldZAxisRotationEdit;
            }
            set
            {
                this.oldZAxisRotationEdit = value;
            }
        }

        public double mZAxisRotationSlider
        {
            get
            {
                return this.zAxisRotationSlider;
            }
            set
            {
                this.zAxisRotationSlider = value;
            }
        }

        public double mOldZAxisRotationSlider
        {
            get
            {
                return this.oldZAxisRotationSlider;
            }
            set
            {
                this.oldZAxisRotationSlider = value;
            }
        }

        public bool mZAxisRotationState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.zAxisRotationState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.zAxisRotationState = value;
            }
        }

        /// <summary>
        /// Values run ProjFront 0, ProjTop 1, ProjAxono 2 and ProjNone 3, in declaration order.
        /// </summary>
        public enum WEProjectedViewType
        {
            ProjFront,
            ProjTop,
            ProjAxono,
            // No projection: what the main program shows before the engine sends its data.
            ProjNone
        }
    }
}
