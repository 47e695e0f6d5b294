/*
 * Light-list tree node adding on/off state, an object-type flag and a light-or-group item type to
 * BaseNode.
 */
namespace Renderer
{
	using System;
	using System.Runtime.InteropServices;

	public class LightNode : BaseNode
	{
		#region Properties

		public bool OnOff { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

		public bool IsObjectType { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

		public LightData.WEListItemType Type { get; set; }
		#endregion
	}
}
