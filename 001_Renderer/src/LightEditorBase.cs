/*
 * Abstract base pairing a managed LightData with native data and inspector pointers; subclasses
 * convert native data in ToManaged and vet actions in ValidateChange.
 */
namespace Renderer
{
	using System;
	using System.Runtime.InteropServices;

	public abstract class LightEditorBase
	{
		protected LightData data { get; set; }
		public abstract unsafe void ToManaged(XCLightData* Source);

		[return : MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(LightData.WELightAction Action);

		public virtual LightData Data
		{
			get { return data; }
			set { data = value; }
		}

		public unsafe XCLightData* DataBase { get; set; }

		public unsafe WCLightInspector* Inspector { get; set; }

		/// <summary>
		/// Assigns through the virtual Data property, so a subclass override of its setter also
		/// applies here.
		/// </summary>
		public virtual unsafe void InitInspector(WCLightInspector* Inspector, LightData Data)
		{
			this.Inspector = Inspector;
			this.Data = Data;
		}
	}
}
