// Stands in for the render engine's contextual menus as it hands them over (ContextualMenuMgr,
// WCTimelineMgr): a flat list of items in which sub-menus open and close.
using System.Runtime.InteropServices;

namespace Renderer
{
	[StructLayout(LayoutKind.Sequential)]
	public struct NativeMenuItem
	{
		public ContextualMenuMgr.WEMenuItemOptions Option;
		public int Id;
		public AString Name;
	}

	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct NativeMenuItemList
	{
		public int Count;
		public NativeMenuItem* Items;
	}
}
