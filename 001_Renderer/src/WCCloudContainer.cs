/*
 * Adds an open flag to the cloud editor and overrides Data with a getter for the base's protected
 * record; the base setter still handles assignment.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCCloudContainer : CloudEditorBase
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
		
		public override CloudData Data
		{
			get
			{
				return data;
			}
		}
	}
}
