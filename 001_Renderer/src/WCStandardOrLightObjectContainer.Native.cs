using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCStandardOrLightObjectContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCStandardOrLightObjectData* Source)
		{
			DataBase = Source;
			ObjectContainer.ToManaged(&Source->Base);
			Data.mManufacturerLogo = Source->mManufacturerLogo.Get();
			Data.mManufacturerURL = Source->mManufacturerURL.Get();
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
					DataBase->mManufacturerURL.Set(Data.mManufacturerURL);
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
			Engine.Instance.UpdateStandardOrLightObjectData((XCStandardOrLightObjectData*)Data);
		}
	}
}
