using System.Collections.Generic;

namespace Renderer
{
	public partial class ContextualMenuMgr
	{
		/// <summary>
		/// Turns the engine's flat menu list into menu items; the items between a start and an end of sub-menu become the children of the item that starts it.
		/// </summary>
		public static unsafe List<ContextMenuItem> ConvertToMngContextMenu(NativeMenuItemList* MenuList)
		{
			List<ContextMenuItem> Menu = new List<ContextMenuItem>();
			Stack<List<ContextMenuItem>> Parents = new Stack<List<ContextMenuItem>>();
			List<ContextMenuItem> Current = Menu;
			for (int i = 0; i < MenuList->Count; i++)
			{
				NativeMenuItem* Item = MenuList->Items + i;
				if (Item->Option == WEMenuItemOptions.eEndSubMenu)
				{
					if (Parents.Count > 0) { Current = Parents.Pop(); }
					continue;
				}
				ContextMenuItem MenuItem = new ContextMenuItem();
				MenuItem.Id = Item->Id;
				MenuItem.Name = Item->Name.Get();
				MenuItem.Separator = Item->Option == WEMenuItemOptions.eSeparator;
				MenuItem.IsEnabled = Item->Option == WEMenuItemOptions.eActiveTextItem || Item->Option == WEMenuItemOptions.eCheckedActiveTextItem || Item->Option == WEMenuItemOptions.eStartSubMenu;
				MenuItem.IsChecked = Item->Option == WEMenuItemOptions.eCheckedActiveTextItem || Item->Option == WEMenuItemOptions.eCheckedInactiveTextItem;
				Current.Add(MenuItem);
				if (Item->Option == WEMenuItemOptions.eStartSubMenu)
				{
					Parents.Push(Current);
					Current = MenuItem.Children;
				}
			}
			return Menu;
		}
	}
}
