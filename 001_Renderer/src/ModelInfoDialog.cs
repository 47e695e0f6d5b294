/*
 * Keeps a model's position, relative rotation, size, origin and scene counts in a managed record,
 * and links that record to native dialog objects through raw pointers. The abstract base holds one
 * data record, a native data pointer and an inspector pointer, and leaves conversion from native
 * data and per-action validation to subclasses. The container adds an open flag and passes its
 * inspector pointer to native anchor-point functions, so Inspector must be set (for example by
 * InitInspector) before those methods run.
 */
using System;
using System.Collections;
using System.CodeDom;
using System.Runtime.InteropServices;

namespace Renderer
{
	public class ModelInfoDialogData
	{
		/// <summary>
		/// Names the field an edit touches; ValidateChange receives one of these values.
		/// </summary>
		public enum WEModelInfoAction : int
		{
			kChangeAll = 0,
			kChangeNothing = 1,
			kChangeModelWidth = 2,
			kChangeModelHeight = 3,
			kChangeModelDepth = 4,
			kChangeModelOrigin = 5,
			kChangeModelPositionX = 6,
			kChangeModelPositionY = 7,
			kChangeModelPositionZ = 8,
			kChangeModelRotationX = 9,
			kChangeModelRotationY = 10,
			kChangeModelRotationZ = 11
		};

		/// <summary>
		/// kUnitialized is 0, so a newly created record's mModelOrigin starts with this value.
		/// </summary>
		public enum WEModelOrigin : int
		{
			kUnitialized = 0,
			kCenterXYBottom = 1,
			kCenterXYTop = 2,
			kCenterXY = 3,
			kCenterCameraTarget = 4
		};
		public double mPositionX { get; set; }
		public double mPositionY { get; set; }
		public double mPositionZ { get; set; }
		public double mRotationXRelative { get; set; }
		public double mRotationYRelative { get; set; }
		public double mRotationZRelative { get; set; }
		public double mWidth { get; set; }
		public double mDepth { get; set; }
		public double mHeight { get; set; }
		/// <summary>
		/// These booleans marshal as one-byte values (U1) instead of the default four-byte form.
		/// </summary>
		public bool mSizeState
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}
		public bool mSizeLinked
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}
		public bool mSizeLinkedState
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}
		public bool mModelOriginState
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}
		public WEModelOrigin mModelOrigin { get; set; }
		public System.Collections.ArrayList mModelOriginPopup { get; set; }
		public uint mNbLayers { get; set; }
		public uint mNbTriangles { get; set; }
		public uint mNbTrianglesOfObjects { get; set; }
		public uint mNbInstances { get; set; }
		public uint mNbLightGroups { get; set; }
		public uint mNbLights { get; set; }
		public uint mNbHeliodons { get; set; }
		public uint mNbProperties { get; set; }
		public bool mEnableQuickAnchorPointSetUp
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}
	}

	public abstract class ModelInfoDialogBase
	{
		/// <summary>
		/// Both the protected data property and the public Data property read and write this one
		/// field.
		/// </summary>
		private ModelInfoDialogData modelData;

		public ModelInfoDialogBase( )
		{
		}

		protected ModelInfoDialogData data
		{
			get
			{
				return this.modelData;
			}
			set
			{
				this.modelData = value;
			}
		}

		/// <summary>
		/// The container overrides only the getter, so writes through Data still go through this
		/// setter.
		/// </summary>
		public virtual ModelInfoDialogData Data
		{
			get
			{
				return this.modelData;
			}
			set
			{
				this.modelData = value;
			}
		}
		/// <summary>
		/// The pointer is only stored and returned here; nothing in this class frees it.
		/// </summary>
		public unsafe XCModelInfoDialogData* DataBase
		{
			get
			{
				return this.dataBase;
			}
			set
			{
				this.dataBase = value;
			}
		}

		public unsafe WCModelInfoDialog* Inspector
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

		private unsafe XCModelInfoDialogData* dataBase;
		private unsafe WCModelInfoDialog* inspector;
		public abstract unsafe void ToManaged( XCModelInfoDialogData* Source );

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange( ModelInfoDialogData.WEModelInfoAction Action );

		/// <summary>
		/// Writes the inspector field directly, but assigns Data through the virtual property so a
		/// subclass override runs.
		/// </summary>
		public virtual unsafe void InitInspector( WCModelInfoDialog* Inspector, ModelInfoDialogData Data )
		{
			this.inspector = Inspector;
			this.Data = Data;
		}


	}

	public partial class WCModelInfoDialogContainer : ModelInfoDialogBase
	{
		/// <summary>
		/// Setting mIsOpen only changes this flag and does not open or close anything.
		/// </summary>
		private bool isOpen;

		public bool mIsOpen
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.isOpen;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.isOpen = value;
			}
		}


		public override ModelInfoDialogData Data
		{
			get
			{
				return base.data;
			}
		}

		/// <summary>
		/// The cast reinterprets the stored WCModelInfoDialog pointer as XCModelInfoDialog* without
		/// any conversion or check.
		/// </summary>
		public unsafe void ViewSetNewAnchorOnNextBboxFace( )
		{
			Module1.clrSetNewAnchorOnNextBboxFace( ( XCModelInfoDialog* )Inspector );
		}

		public unsafe void ViewSetNewAnchorOnPrevBboxFace( )
		{
			Module1.clrSetNewAnchorOnPrevBboxFace( ( XCModelInfoDialog* )Inspector );
		}

		public unsafe void ViewResetNewAnchor( )
		{
			Module1.clrResetNewAnchor( ( XCModelInfoDialog* )Inspector );
		}

		public unsafe void ViewApplyNewAnchor( )
		{
			Module1.clrApplyNewAnchor( ( XCModelInfoDialog* )Inspector );
		}
	}


}
