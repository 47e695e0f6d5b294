// Stands in for the render engine's contextual menus of the lists: the menu of an item (duplicate,
// delete) as the engine hands it to ContextualMenuMgr, and the option chosen, carried out on the
// item and the items selected with it.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Renderer
{
	internal static unsafe partial class XCScene
	{
		public const int MenuDuplicate = 1;
		public const int MenuDelete = 2;

		/// <summary>
		/// The list and the item of the last menu.
		/// </summary>
		private static EList MenuKind;
		private static SceneItem MenuItem;

		private static SceneList MenuList
		{
			get { return List(MenuKind); }
		}

		/// <summary>
		/// Sends the menu of the item ID: duplicate and delete (not active when the item may not be
		/// removed: the last view of its kind, a material that objects use).
		/// </summary>
		public static void ShowMenu(ulong ID)
		{
			MenuItem = null;
			foreach (EList Kind in Enum.GetValues(typeof(EList)))
			{
				SceneItem Item = List(Kind).Find(ID);
				if (Item != null && Item.Link == null)
				{
					MenuKind = Kind;
					MenuItem = Item;
					break;
				}
			}
			if (MenuItem == null) { return; }
			bool CanDelete = MenuList == Views ? Views.Items.Exists(Other => Other != MenuItem && Other.Type == MenuItem.Type)
				: MenuList != Shaders || !IsMaterialUsed(MenuItem);
			NativeMenuItem* Items = (NativeMenuItem*)Marshal.AllocHGlobal(2 * sizeof(NativeMenuItem));
			try
			{
				Items[0] = new NativeMenuItem { Option = ContextualMenuMgr.WEMenuItemOptions.eActiveTextItem, Id = MenuDuplicate };
				Items[0].Name.Set("Duplicate");
				Items[1] = new NativeMenuItem { Option = CanDelete ? ContextualMenuMgr.WEMenuItemOptions.eActiveTextItem : ContextualMenuMgr.WEMenuItemOptions.eInactiveTextItem, Id = MenuDelete };
				Items[1].Name.Set("Delete");
				NativeMenuItemList Menu = new NativeMenuItemList { Count = 2, Items = Items };
				Engine.Instance.WContextualMenuMgr.ShowContextMenu(&Menu);
			}
			finally
			{
				Marshal.FreeHGlobal((IntPtr)Items);
			}
		}

		/// <summary>
		/// Carries out the option on the item of the last menu: it joins the selection, then the
		/// selected items of its kind are duplicated or deleted.
		/// </summary>
		public static void RunMenuOption(int Id)
		{
			if (MenuItem == null || !MenuList.Items.Contains(MenuItem)) { return; }
			if (!MenuItem.IsSelected)
			{
				foreach (SceneItem Item in MenuList.Items) { Item.IsSelected = Item == MenuItem; }
				MenuList.Send();
			}
			if (MenuList == Views)
			{
				if (Id == MenuDuplicate) { DuplicateViews(); }
				if (Id == MenuDelete) { DeleteViews(); }
				return;
			}
			if (Id == MenuDuplicate) { Duplicate(MenuKind, MenuItem.Type); }
			if (Id == MenuDelete && (MenuList != Shaders || !IsMaterialUsed(MenuItem))) { Delete(MenuKind, MenuItem.Type); }
			if (Id == MenuDelete) { MenuItem = null; }
		}
	}
}
