/*
 * Holds an object VR view's navigation type, horizontal and vertical pan steps with their state
 * flags, a horizontal shift and angle, a radius and two text fields, as pass-through properties
 * over ViewDataBase. Nothing is checked or derived. In particular, the two strings are stored as
 * given and are not computed from the step values.
 */
namespace Renderer
{
    using System.Runtime.InteropServices;

    public class VRObjectData : ViewDataBase
    {
        /// <summary>
        /// Starts at eNavigation1, the zero value, until set.
        /// </summary>
        private WENavigationType navigation;
        private bool navigationState;
        /// <summary>
        /// An int with no range check, so 0 or a negative step is stored as given. The same holds
        /// for vpanStep.
        /// </summary>
        private int hpanStep;
        private bool hpanStepState;
        private int vpanStep;
        private bool vpanStepState;
        private int horizontalShift;
        /// <summary>
        /// An int, so fractional angles cannot be held here. A caller with 12.7 must convert it
        /// before setting.
        /// </summary>
        private int horizontalAngle;
        /// <summary>
        /// Stored as given. Zero or negative radii are not rejected.
        /// </summary>
        private double radius;
        /// <summary>
        /// Null on a new instance until a caller sets it. The two strings are independent of each
        /// other and of the step counts.
        /// </summary>
        private string imagesString;
        private string nbTotalImagesString;

        public WENavigationType mNavigation
        {
            get
            {
                return this.navigation;
            }
            set
            {
                this.navigation = value;
            }
        }

        public bool mNavigationState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.navigationState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.navigationState = value;
            }
        }

        public int mHpanStep
        {
            get
            {
                return this.hpanStep;
            }
            set
            {
                this.hpanStep = value;
            }
        }

        public bool mHpanStepState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.hpanStepState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.hpanStepState = value;
            }
        }

        public int mVpanStep
        {
            get
            {
                return this.vpanStep;
            }
            set
            {
                this.vpanStep = value;
            }
        }

        public bool mVpanStepState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.vpanStepState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.vpanStepState = value;
            }
        }

        public int mHorizontalShift
        {
            get
            {
                return this.horizontalShift;
            }
            set
            {
                this.horizontalShift = value;
            }
        }

        public int mHorizontalAngle
        {
            get
            {
                return this.horizontalAngle;
            }
            set
            {
                this.horizontalAngle = value;
            }
        }

        public double mRadius
        {
            get
            {
                return this.radius;
            }
            set
            {
                this.radius = value;
            }
        }

        public string mImagesString
        {
            get
            {
                return this.imagesString;
            }
            set
            {
                this.imagesString = value;
            }
        }

        public string mNBTotalImagesString
        {
            get
            {
                return this.nbTotalImagesString;
            }
            set
            {
                this.nbTotalImagesString = value;
            }
        }

        /// <summary>
        /// Values are 0, 1 and 2 in declaration order.
        /// </summary>
        public enum WENavigationType
        {
            eNavigation1,
            eNavigation2,
            eNavigation3
        }
    }
}
