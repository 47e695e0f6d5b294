using System;
using System.Collections.Generic;

namespace Renderer
{
	public partial class ContextualMenuMgr
	{
		/// <summary>
		/// Asks the engine for the contextual menu of the list item ID: it comes back to Callback
		/// (ShowContextMenu), and the option chosen goes back through SelectOption.
		/// </summary>
		public void CreateContextMenu(ulong ID, Action<List<ContextMenuItem>> Callback)
		{
			this.Action = Callback;
			XCScene.ShowMenu(ID);
		}
	}
}
