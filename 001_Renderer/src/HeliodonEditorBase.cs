/*
 * Abstract base for the heliodon animation editor. It holds a HeliodonAnimationData record, a
 * native data pointer and a dialog pointer, and leaves the native-to-managed copy and change
 * validation to subclasses.
 */
using System;
using System.Runtime.InteropServices;

namespace Renderer
{
	public abstract class HeliodonEditorBase
	{
		private HeliodonAnimationData currentData;
		private unsafe XCHeliodonAnimationData* dataBase;
		private unsafe WCHeliodonAnimationDialog* inspector;
		
		public abstract unsafe void ToManaged(XCHeliodonAnimationData* Source);
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(HeliodonAnimationData.WEHeliodonAction Action);
		
		protected HeliodonAnimationData data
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
		
		public virtual HeliodonAnimationData Data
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
		
		public unsafe XCHeliodonAnimationData* DataBase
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
		
		public unsafe WCHeliodonAnimationDialog* Inspector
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
		/// Stores the dialog and then the record through the virtual Data property; DataBase is not
		/// touched.
		/// </summary>
		public virtual unsafe void InitInspector(WCHeliodonAnimationDialog* Inspector, HeliodonAnimationData Data)
		{
			inspector = Inspector;
			this.Data = Data;
		}
	}
}
