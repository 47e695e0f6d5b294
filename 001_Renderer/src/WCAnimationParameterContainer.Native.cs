using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCAnimationParameterContainer
	{
		/// <summary>
		/// Copies every field of the native data at Source into Data and keeps the pointer in DataBase.
		/// </summary>
		public override unsafe void ToManaged(XCAnimationParametersData* Source)
		{
			DataBase = Source;
			Data.mType = Source->mType;
		}

		/// <summary>
		/// Copies the field(s) that Action names from Data into the native data, then lets the native
		/// inspector apply them. Returns whether a change was applied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool ValidateChange(AnimationParameterData.WEAnimationParametersAction Action)
		{
			if (DataBase == null) { return false; }
			switch (Action)
			{
				case AnimationParameterData.WEAnimationParametersAction.kChangeAll:
					DataBase->mType = Data.mType;
					break;
				case AnimationParameterData.WEAnimationParametersAction.kChangePlacement:
					DataBase->mType = Data.mType;
					break;
			}
			return Inspector->Base.ValidateChange((int)Action);
		}
	}
}
