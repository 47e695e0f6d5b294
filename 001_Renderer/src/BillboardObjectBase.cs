/*
 * Abstract base that pairs BillboardObjectData with native XCBillboardObjectData and
 * WCBillboardObjectInspector pointers. InitInspector stores the inspector and the data, ToManaged
 * copies from a native source, and ValidateChange decides on an
 * ObjectBaseData.WEMultipleObjectAction.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Media.Media3D;

namespace Renderer
{
	public abstract class BillboardObjectBase
	{
		private BillboardObjectData storedData;

		private unsafe XCBillboardObjectData* dataBase;

		private unsafe WCBillboardObjectInspector* inspector;

		protected BillboardObjectData data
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

		public virtual BillboardObjectData Data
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

		/// <summary>
		/// Only this setter assigns the native data pointer; InitInspector leaves it as it was.
		/// </summary>
		public unsafe XCBillboardObjectData* DataBase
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

		public unsafe WCBillboardObjectInspector* Inspector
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

		public virtual unsafe void InitInspector(WCBillboardObjectInspector* Inspector, BillboardObjectData Data)
		{
			this.inspector = Inspector;
			this.Data = Data;
		}

		public abstract unsafe void ToManaged(XCBillboardObjectData* Source);

		/// <summary>
		/// The bool result is marshalled as a single byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(ObjectBaseData.WEMultipleObjectAction Action);
	}
}
