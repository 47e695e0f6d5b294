/*
 * Relays light-list notifications to managed subscribers by raising the matching event when any
 * handler is attached. AddLightItem and RefreshLightItem first convert the native list item into a
 * LightNode with ConvertXCLightToNode. No state is kept between calls apart from the event
 * subscriptions.
 */
namespace Renderer
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// This class contains functions used for items of the light list.
	/// </summary>
	public partial class LightMgr
	{
		#region Events

		public event OnCollapseAllHandler OnCollapseAll;
		#endregion

		public void CollapseAll()
		{
			if (OnCollapseAll != null)
				OnCollapseAll();
		}


		#region Events
		public event OnAddLightItemHandler OnAddLightItem;
		#endregion

		public unsafe void AddLightItem(XCLightListItemData* InItem)
		{
			// The node is built even when no handler is subscribed, so the conversion runs on
			// every call.
			var node = this.ConvertXCLightToNode(InItem);
			// Copying the delegate to a local means a handler removed between the null check and
			// the call cannot cause a null invocation.
			var handler = this.OnAddLightItem;
			if (handler != null)
				handler(node);
		}


		#region Events
		public event OnRefreshLightItemHandler OnRefreshLightItem;
		#endregion

		public unsafe void RefreshLightItem(XCLightListItemData* InItem)
		{
			var node = this.ConvertXCLightToNode(InItem);
			var handler = this.OnRefreshLightItem;
			if (handler != null)
				handler(node);
		}


		#region Events
		public event OnRefreshLightSelectedHandler OnRefreshLightSelected;
		#endregion

		/// <summary>
		/// IsSelected is marshalled as a one-byte boolean, matching the handler delegate's
		/// signature.
		/// </summary>
		public void RefreshLightSelected(ulong ID, [MarshalAs(UnmanagedType.U1)]bool IsSelected)
		{
			if (OnRefreshLightSelected != null)
				OnRefreshLightSelected(ID, IsSelected);
		}


		#region Events
		public event OnResetLightHandler OnResetLight;
		#endregion

		public void ResetLight()
		{
			if (OnResetLight != null)
				OnResetLight();
		}


		#region Events
		public event OnEndLightHandler OnEndLight;
		#endregion

		public void EndLight()
		{
			if (OnEndLight != null)
				OnEndLight();
		}

		public delegate void OnAddLightItemHandler(LightNode Item);

		public delegate void OnCollapseAllHandler();

		public delegate void OnEndLightHandler();

		public delegate void OnRefreshLightItemHandler(LightNode Item);

		public delegate void OnRefreshLightSelectedHandler(ulong ID, [MarshalAs(UnmanagedType.U1)]bool IsSelected);

		public delegate void OnResetLightHandler();

		/// <summary>
		/// Light list order.
		/// </summary>
		public enum WEListOrder : int
		{
			kStandard,
			kAlphabetical,
			kObjectDefinition
		}
	}
}
