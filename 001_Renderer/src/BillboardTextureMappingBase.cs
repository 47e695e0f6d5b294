/*
 * Abstract base for billboard texture mapping inspectors that holds a BillboardTextureMappingData
 * with native XCBillboardTextureMappingData and WCBillboardTextureMappingInspector pointers.
 * Unlike the shader bases, ValidateChange takes the mapping's own WEBillboardTextureAction, so
 * every entry of that enum reaches the subclass for a decision.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Media.Media3D;

namespace Renderer
{
	public abstract class BillboardTextureMappingBase
	{
		private BillboardTextureMappingData storedData;

		private unsafe XCBillboardTextureMappingData* dataBase;

		private unsafe WCBillboardTextureMappingInspector* inspector;

		protected BillboardTextureMappingData data
		{
			get
			{
				return this.storedData;
			}
			set
			{
				this.storedData = value;
			}
		}

		public virtual BillboardTextureMappingData Data
		{
			get
			{
				return this.storedData;
			}
			set
			{
				this.storedData = value;
			}
		}

		public unsafe XCBillboardTextureMappingData* DataBase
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

		public unsafe WCBillboardTextureMappingInspector* Inspector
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

		public virtual unsafe void InitInspector(WCBillboardTextureMappingInspector* Inspector, BillboardTextureMappingData Data)
		{
			this.inspector = Inspector;
			// Assigned through the virtual Data property after the inspector field is set.
			this.Data = Data;
		}

		public abstract unsafe void ToManaged(XCBillboardTextureMappingData* Source);

		/// <summary>
		/// Returned to native code as a one-byte boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(BillboardTextureMappingData.WEBillboardTextureAction Action);
	}
}
