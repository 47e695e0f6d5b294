/*
 * Abstract base for the cloud editor. It holds a CloudData record, a native XCCloudData pointer
 * and a WCCloudDialog pointer, and leaves ToManaged and ValidateChange to subclasses.
 */
using System;
using System.Runtime.InteropServices;

namespace Renderer
{
	public abstract class CloudEditorBase
	{
		private CloudData currentData;
		private unsafe XCCloudData* dataBase;
		private unsafe WCCloudDialog* inspector;
		
		public abstract unsafe void ToManaged(XCCloudData* Source);
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(CloudData.WECloudAction Action);
		
		protected CloudData data
		{
			get
			{
				return currentData;
			}
			set
			{
				currentData = value;
			}
		}
		
		public virtual CloudData Data
		{
			get
			{
				return currentData;
			}
			set
			{
				currentData = value;
			}
		}
		
		public unsafe XCCloudData* DataBase
		{
			get
			{
				return dataBase;
			}
			set
			{
				dataBase = value;
			}
		}
		
		public unsafe WCCloudDialog* Inspector
		{
			get
			{
				return inspector;
			}
			set
			{
				inspector = value;
			}
		}
		
		/// <summary>
		/// Sets only the dialog and the record; DataBase keeps its previous value.
		/// </summary>
		public virtual unsafe void InitInspector(WCCloudDialog* Inspector, CloudData Data)
		{
			inspector = Inspector;
			this.Data = Data;
		}
	}
}
