/*
 * Adds an open flag to the heliodon editor and overrides Data with a getter for the base's
 * protected record; the base setter still handles assignment.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCHeliodonAnimationContainer : HeliodonEditorBase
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
		
		public override HeliodonAnimationData Data
		{
			get
			{
				return data;
			}
		}
	}
}
