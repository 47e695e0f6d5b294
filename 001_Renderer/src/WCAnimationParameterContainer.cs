/*
 * Adds an open flag to the animation-parameter editor and overrides Data with a getter that
 * returns the base's protected record; assignments still go through the base setter.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
	public partial class WCAnimationParameterContainer : AnimationParameterEditorBase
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
		
		public override AnimationParameterData Data
		{
			get
			{
				return data;
			}
		}
	}
}
