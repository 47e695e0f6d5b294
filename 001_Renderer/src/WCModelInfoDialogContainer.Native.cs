/*
 * Moves model-info dialog values between a native struct and the managed Data copy. ToManaged
 * reads every field from the native struct and remembers its address in DataBase. ValidateChange
 * later writes chosen fields from Data back to that same address and hands the action code to the
 * native inspector. ToManaged therefore has to run first, and edits made to Data reach the native
 * side only through ValidateChange.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCModelInfoDialogContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCModelInfoDialogData* Source)
		{
			// Stored before the copy so that ValidateChange writes back into this same struct.
			// Source must point to valid data, because every field below is read through it.
			DataBase = Source;
			Data.mPositionX = Source->mPositionX;
			Data.mPositionY = Source->mPositionY;
			Data.mPositionZ = Source->mPositionZ;
			Data.mRotationXRelative = Source->mRotationXRelative;
			Data.mRotationYRelative = Source->mRotationYRelative;
			Data.mRotationZRelative = Source->mRotationZRelative;
			Data.mWidth = Source->mWidth;
			Data.mDepth = Source->mDepth;
			Data.mHeight = Source->mHeight;
			Data.mSizeState = Source->mSizeState;
			Data.mSizeLinked = Source->mSizeLinked;
			Data.mSizeLinkedState = Source->mSizeLinkedState;
			Data.mModelOriginState = Source->mModelOriginState;
			Data.mModelOrigin = Source->mModelOrigin;
			// The origin popup is read with Get(). The popup and the three state fields are read
			// here, but no branch of ValidateChange writes them back.
			Data.mModelOriginPopup = Source->mModelOriginPopup.Get();
			Data.mNbLayers = Source->mNbLayers;
			Data.mNbTriangles = Source->mNbTriangles;
			Data.mNbTrianglesOfObjects = Source->mNbTrianglesOfObjects;
			Data.mNbInstances = Source->mNbInstances;
			Data.mNbLightGroups = Source->mNbLightGroups;
			Data.mNbLights = Source->mNbLights;
			Data.mNbHeliodons = Source->mNbHeliodons;
			Data.mNbProperties = Source->mNbProperties;
			Data.mEnableQuickAnchorPointSetUp = Source->mEnableQuickAnchorPointSetUp;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(ModelInfoDialogData.WEModelInfoAction Action)
		{
			// Without a stored native struct there is nothing to write into, so the inspector is
			// not called at all.
			if (DataBase == null) { return false; }
			switch (Action)
			{
				// kChangeAll copies every editable value, counts included, in one go. Each other
				// case copies just the one field its action names. An action with no case copies
				// nothing but still reaches the inspector.
				case ModelInfoDialogData.WEModelInfoAction.kChangeAll:
					DataBase->mPositionX = Data.mPositionX;
					DataBase->mPositionY = Data.mPositionY;
					DataBase->mPositionZ = Data.mPositionZ;
					DataBase->mRotationXRelative = Data.mRotationXRelative;
					DataBase->mRotationYRelative = Data.mRotationYRelative;
					DataBase->mRotationZRelative = Data.mRotationZRelative;
					DataBase->mWidth = Data.mWidth;
					DataBase->mDepth = Data.mDepth;
					DataBase->mHeight = Data.mHeight;
					DataBase->mSizeLinked = Data.mSizeLinked;
					DataBase->mModelOrigin = Data.mModelOrigin;
					DataBase->mNbLayers = Data.mNbLayers;
					DataBase->mNbTriangles = Data.mNbTriangles;
					DataBase->mNbTrianglesOfObjects = Data.mNbTrianglesOfObjects;
					DataBase->mNbInstances = Data.mNbInstances;
					DataBase->mNbLightGroups = Data.mNbLightGroups;
					DataBase->mNbLights = Data.mNbLights;
					DataBase->mNbHeliodons = Data.mNbHeliodons;
					DataBase->mNbProperties = Data.mNbProperties;
					DataBase->mEnableQuickAnchorPointSetUp = Data.mEnableQuickAnchorPointSetUp;
					break;
				case ModelInfoDialogData.WEModelInfoAction.kChangeModelWidth:
					DataBase->mWidth = Data.mWidth;
					break;
				case ModelInfoDialogData.WEModelInfoAction.kChangeModelHeight:
					DataBase->mHeight = Data.mHeight;
					break;
				case ModelInfoDialogData.WEModelInfoAction.kChangeModelDepth:
					DataBase->mDepth = Data.mDepth;
					break;
				case ModelInfoDialogData.WEModelInfoAction.kChangeModelOrigin:
					DataBase->mModelOrigin = Data.mModelOrigin;
					break;
				case ModelInfoDialogData.WEModelInfoAction.kChangeModelPositionX:
					DataBase->mPositionX = Data.mPositionX;
					break;
				case ModelInfoDialogData.WEModelInfoAction.kChangeModelPositionY:
					DataBase->mPositionY = Data.mPositionY;
					break;
				case ModelInfoDialogData.WEModelInfoAction.kChangeModelPositionZ:
					DataBase->mPositionZ = Data.mPositionZ;
					break;
				case ModelInfoDialogData.WEModelInfoAction.kChangeModelRotationX:
					DataBase->mRotationXRelative = Data.mRotationXRelative;
					break;
				case ModelInfoDialogData.WEModelInfoAction.kChangeModelRotationY:
					DataBase->mRotationYRelative = Data.mRotationYRelative;
					break;
				case ModelInfoDialogData.WEModelInfoAction.kChangeModelRotationZ:
					DataBase->mRotationZRelative = Data.mRotationZRelative;
					break;
			}
			// The action goes to the inspector as its integer value. The inspector's result,
			// marshalled as a one-byte bool, is what the caller sees.
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
