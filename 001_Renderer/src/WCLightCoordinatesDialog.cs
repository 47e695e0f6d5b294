/*
 * Holds the managed state of a light placement dialog: position, translation, a target point or
 * object, lock and picking flags, labels, target popup lists and an altitude. LightCoordinatesData
 * keeps each value behind a plain property and defines the action codes for changed fields and the
 * two target kinds. LightCoordinatesInspectorBase pairs one data object with pointers to native
 * data and the dialog, filled by ToManaged and checked by ValidateChange.
 * WCLightCoordinatesContainer adds an open flag and a call that toggles altitude picking through
 * FormsCPP with the stored dialog pointer.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Renderer
{
	public class LightCoordinatesData
	{
		private bool altitudeState;
		private bool lockCoordinates;
		private bool lockerState;
		private string positionLabel;
		private string transitionLabel;
		private bool positionState;
		/// <summary>
		/// Position, target and translation are doubles, while altitude further down is a float, so
		/// a value copied from one to the other loses precision.
		/// </summary>
		private double positionX;
		private double positionY;
		private double positionZ;
		private bool targetKindState;
		private bool targetCoordState;
		private double targetX;
		private double targetY;
		private double targetZ;
		/// <summary>
		/// Kept apart from positionZ. The action code kChangePositionUIZ names this UI value, not
		/// positionZ.
		/// </summary>
		private double uiPositionZ;
		private bool drawLinkedLine;
		private bool multipleLightsSelected;
		private double translationX;
		private double translationY;
		private double translationZ;
		private bool translationState;
		/// <summary>
		/// Holds which of the two WETargetType kinds is chosen. mTargetTypeIndex is a separate
		/// uint, and nothing here keeps the two in agreement.
		/// </summary>
		private WETargetType targetType;
		/// <summary>
		/// Untyped ArrayLists return their elements as object, so readers must cast them. The
		/// setters store the list reference itself, so later changes made by the caller show
		/// through.
		/// </summary>
		private ArrayList targetPopup;
		private ArrayList targetPopupFirstItems;
		private uint targetTypeIndex;
		/// <summary>
		/// Plain int that the property only stores; no increment or wrap handling is done here.
		/// </summary>
		private int targetObjectListChangeCounter;
		/// <summary>
		/// The array is kept by reference and its length is not fixed here, so readers must check
		/// the length before indexing.
		/// </summary>
		private bool[] useUndefinedValue;
		private bool pickingState;
		private float altitude;

		public bool mAltitudeState
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return altitudeState; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { altitudeState = value; }
		}
        
		public bool mLockCoordinates
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return lockCoordinates; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { lockCoordinates = value; }
        }

		public bool mLockerState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return lockerState; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { lockerState = value; }
        }

		public string mPositionLabel
        {
            get { return positionLabel; }
            set { positionLabel = value; }
        }

		public string mTransitionLabel
		{
			get { return transitionLabel; }
			set { transitionLabel = value; }
		}

		public bool mPositionState
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return positionState; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { positionState = value; }
		}

		public double mPositionX
		{
			get { return positionX; }
			set { positionX = value; }
		}

		public double mPositionY
		{
			get { return positionY; }
			set { positionY = value; }
		}

		public double mPositionZ
		{
			get { return positionZ; }
			set { positionZ = value; }
		}

		public bool mTargetKindState
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return targetKindState; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { targetKindState = value; }
		}

		public bool mTargetCoordState
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return targetCoordState; }
			[param: MarshalAs(UnmanagedType.U1)]
            set { targetCoordState = value; }
        }

		public double mTargetX
		{
			get { return targetX; }
			set { targetX = value; }
		}

		public double mTargetY
		{
			get { return targetY; }
			set { targetY = value; }
		}

		public double mTargetZ
		{
			get { return targetZ; }
			set { targetZ = value; }
		}

		public double mUIPositionZ
		{
			get { return uiPositionZ; }
			set { uiPositionZ = value; }
		}

		public bool mDrawLinkedLine
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return drawLinkedLine; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { drawLinkedLine = value; }
		}

		public bool mMultipleLightsSelected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return multipleLightsSelected; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { multipleLightsSelected = value; }
        }

		public double mTranslationX
        {
            get { return translationX; }
            set { translationX = value; }
        }

		public double mTranslationY
        {
            get { return translationY; }
            set { translationY = value; }
        }

		public double mTranslationZ
        {
            get { return translationZ; }
            set { translationZ = value; }
        }

		public bool mTranslationState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return translationState; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { translationState = value; }
        }

		public WETargetType mTargetType
        {
            get { return targetType; }
            set { targetType = value; }
        }

		public ArrayList mTargetPopup
        {
            get { return targetPopup; }
            set { targetPopup = value; }
        }

		public ArrayList mTargetPopupFirstItems
        {
            get { return targetPopupFirstItems; }
            set { targetPopupFirstItems = value; }
        }

		public uint mTargetTypeIndex
        {
            get { return targetTypeIndex; }
            set { targetTypeIndex = value; }
        }

		public int mTargetObjectListChangeCounter
        {
            get { return targetObjectListChangeCounter; }
            set { targetObjectListChangeCounter = value; }
        }

		public bool[] mUseUndefinedValue
        {
            get { return useUndefinedValue; }
            set { useUndefinedValue = value; }
        }

		public bool mPickingState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return pickingState; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { pickingState = value; }
        }

		public float mAltitude
        {
            get { return altitude; }
            set { altitude = value; }
        }

		/// <summary>
		/// Codes 0 to 12 run with no gaps, so kLastLightCoordAction = 13 equals the number of
		/// members before it.
		/// </summary>
		public enum WELightCoordAction
		{
		    kChangeNothing = 0,
		    kChangePositionX = 1,
		    kChangePositionY = 2,
		    kChangePositionUIZ = 3,
		    kChangeTranslationX = 4,
		    kChangeTranslationY = 5,
		    kChangeTranslationZ = 6,
		    kChangeTargetX = 7,
		    kChangeTargetY = 8,
		    kChangeTargetZ = 9,
		    kChangeLockCoordinates = 10,
		    kChangeTargetKind = 11,
		    kChangeAltitudeEdit = 12,
		    kLastLightCoordAction = 13
		};

		public enum WETargetType
		{
		    kFixedVertex = 0,
		    kOnObject = 1
		};
    };

	public abstract class LightCoordinatesInspectorBase
    {
        private LightCoordinatesData dataObject;
        /// <summary>
        /// Neither pointer is allocated or freed here; the class only keeps the values it is given.
        /// </summary>
        private unsafe XCLightCoordinatesDialogData* dataBasePointer;
        private unsafe WCLightCoordinatesDialog* inspectorPointer;

		protected LightCoordinatesData data
		{
			get { return dataObject; }
			set { dataObject = value; }
		}

		public virtual LightCoordinatesData Data
		{
            get { return dataObject; }
            set { dataObject = value; }
		}

        public unsafe XCLightCoordinatesDialogData* DataBase
        {
            get { return dataBasePointer; }
            set { dataBasePointer = value; }
        }

        public unsafe WCLightCoordinatesDialog* Inspector
	    {
		    get { return inspectorPointer; }
		    set { inspectorPointer = value; }
	    }

		/// <summary>
		/// Sets the dialog pointer, then assigns Data through the virtual setter. DataBase is not
		/// set here.
		/// </summary>
		public virtual unsafe void InitInspector(WCLightCoordinatesDialog* Inspector, LightCoordinatesData Data)
		{
			inspectorPointer = Inspector;
			this.Data = Data;
		}

		/// <summary>
		/// Subclasses fill this object's fields from the native dialog data at Source.
		/// </summary>
		public abstract unsafe void ToManaged(XCLightCoordinatesDialogData* Source);

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(LightCoordinatesData.WELightCoordAction Action);
	};

	public partial class WCLightCoordinatesContainer : LightCoordinatesInspectorBase
    {
        private bool isOpen;

        public bool mIsOpen
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return isOpen; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { isOpen = value; }
        }

        /// <summary>
        /// Only the getter is overridden. InitInspector's assignment goes to the inherited setter,
        /// which fills the same field that is read here.
        /// </summary>
        public override LightCoordinatesData Data
        {
            get { return data; }
        }

		/// <summary>
		/// Reinterprets the WC dialog pointer as an XC dialog pointer and passes it on unchanged.
		/// This method does not update mPickingState itself.
		/// </summary>
		public unsafe void ToggleLightReferenceAltitudePickingMode()
		{
			FormsCPP.ToggleAltitudePickingMode((XCLightCoordinatesDialog*)(Inspector));
		}
    }
}
