using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCAnimatedObjectContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCAnimatedObjectData* Source)
		{
			DataBase = Source;
			ObjectContainer.ToManaged(&Source->Base);
			Data.mBehaviourList = Source->mBehaviourList.Get();
			Data.mBehaviourListIndex = Source->mBehaviourListIndex;
			Data.mBehaviourState = Source->mBehaviourState;
			Data.mDisplayStyle = Source->mDisplayStyle;
			Data.mStyleList = Source->mStyleList.Get();
			Data.mStyleListIndex = Source->mStyleListIndex;
			Data.mStyleState = Source->mStyleState;
			Data.mSliderFirstFrameMin = Source->mSliderFirstFrameMin;
			Data.mSliderFirstFrameMax = Source->mSliderFirstFrameMax;
			Data.mSliderFirstFrameValue = Source->mSliderFirstFrameValue;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them through the shared ObjectContainer. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(ObjectBaseData.WEMultipleObjectAction Action)
		{
			if (DataBase == null) { return false; }
			switch (Action)
			{
				case ObjectBaseData.WEMultipleObjectAction.kChangeAll:
					DataBase->mBehaviourListIndex = Data.mBehaviourListIndex;
					DataBase->mDisplayStyle = Data.mDisplayStyle;
					DataBase->mStyleListIndex = Data.mStyleListIndex;
					DataBase->mSliderFirstFrameValue = Data.mSliderFirstFrameValue;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangePeopleColor:
					DataBase->mStyleListIndex = Data.mStyleListIndex;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangePeopleBehavior:
					DataBase->mBehaviourListIndex = Data.mBehaviourListIndex;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangePeopleFirstFrameValue:
					DataBase->mSliderFirstFrameValue = Data.mSliderFirstFrameValue;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangePeopleFirstFrameSlider:
					DataBase->mSliderFirstFrameValue = Data.mSliderFirstFrameValue;
					break;
				case ObjectBaseData.WEMultipleObjectAction.kChangePeopleShader:
					DataBase->mDisplayStyle = Data.mDisplayStyle;
					break;
			}
			return ObjectContainer.ValidateChange(Action);
		}

		/// <summary>
		/// Handler of the shared object container's UIUpdateInspector: the data it passes is this object's
		/// own (its first part), which the engine refreshes into this container and announces.
		/// </summary>
		private unsafe void Update(XCObjectDataBase* Data)
		{
			Engine.Instance.UpdateAnimatedObjectData((XCAnimatedObjectData*)Data);
		}
	}
}
