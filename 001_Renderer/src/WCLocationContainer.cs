/*
 * Location editor part with an open flag and a read-only Data override. Its three location
 * commands each pass the inspector pointer, cast to XCLocationDialog*, to a Module1 routine.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCLocationContainer : LocationContainerBase
	{
		private bool isOpen;
		
		public bool mIsOpen
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return isOpen;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				isOpen = value;
			}
		}
		
		public override LocationData Data
		{
			get
			{
				return data;
			}
		}
		
		/// <summary>
		/// The cast reinterprets Inspector without checking it, so Inspector must already point at
		/// an XCLocationDialog before any of these three methods runs.
		/// </summary>
		public unsafe void AddLocation()
		{
			Module1.bcim((XCLocationDialog*)Inspector);
		}
		
		public unsafe void DeleteLocation()
		{
			Module1.bcil((XCLocationDialog*)Inspector);
		}
		
		public unsafe void SetEditFlag([MarshalAs(UnmanagedType.U1)] bool inFlag)
		{
			Module1.bcik((XCLocationDialog*)Inspector, inFlag);
		}
	}
}
