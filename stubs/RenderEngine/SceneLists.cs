// Stands in for the render engine's lists of the scene (views, lights, heliodons, shaders, layers and
// objects, panoramas): what they hold, in which order and with which filter, and how they reach the
// list managers (Reset*, Add*Item, Refresh*Item, Refresh*Selected, End*) as native list items.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Renderer
{
	internal abstract unsafe class SceneList
	{
		public readonly List<SceneItem> Items = new List<SceneItem>();

		/// <summary>
		/// The order of the list: the managers' WEListOrder (alphabetical is 1 in each).
		/// </summary>
		public int Order;

		/// <summary>
		/// The text that the shown items' names hold, while Filter is on.
		/// </summary>
		public string Text = string.Empty;
		public bool Filter = true;

		/// <summary>
		/// Sends the whole list to its manager.
		/// </summary>
		public abstract void Send();

		public abstract void Refresh(SceneItem Item);

		public abstract void Selected(SceneItem Item);

		public SceneItem Add(SceneItem Item)
		{
			Item.List = this;
			Items.Add(Item);
			return Item;
		}

		public SceneItem Find(ulong ID)
		{
			return ID == 0 ? null : Items.Find(Item => Item.ID == ID);
		}

		public List<SceneItem> Selection()
		{
			return Items.FindAll(Item => Item.IsSelected);
		}

		public List<SceneItem> Children(ulong ID)
		{
			return Items.FindAll(Item => Item.ParentID == ID);
		}

		/// <summary>
		/// Removes the item and what it holds.
		/// </summary>
		public virtual void Remove(SceneItem Item)
		{
			foreach (SceneItem Child in Children(Item.ID))
			{
				Remove(Child);
			}
			Items.Remove(Item);
		}

		/// <summary>
		/// Copies the item and what it holds under Parent, after the item; a renamed copy takes the
		/// next free name of the item's kind.
		/// </summary>
		public SceneItem Copy(SceneItem Item, ulong Parent, bool Rename)
		{
			SceneItem Copy = new SceneItem { ID = XCScene.NewID(), ParentID = Parent, Name = Rename ? NewName(Item.Name) : Item.Name, IsExpanded = Item.IsExpanded, Type = Item.Type, Dialog = Item.Dialog, List = this, Link = Item.Link };
			if (Item.Values != null)
			{
				Copy.Values = (byte[])Item.Values.Clone();
				if (Item.Dialog.SetName != null)
				{
					fixed (byte* Data = Copy.Values) { Item.Dialog.SetName(Data, Copy.Name); }
				}
			}
			Items.Insert(Items.IndexOf(Item) + 1, Copy);
			foreach (SceneItem Child in Children(Item.ID))
			{
				this.Copy(Child, Copy.ID, false);
			}
			Copied(Item, Copy);
			return Copy;
		}

		protected virtual void Copied(SceneItem Item, SceneItem Copy)
		{
		}

		/// <summary>
		/// The name without its number, followed by the first number that no item of the list has.
		/// </summary>
		public string NewName(string Name)
		{
			string Base = Name.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9').TrimEnd(' ');
			if (Base.Length == 0) { Base = Name; }
			for (int Number = 2; ; Number++)
			{
				string Candidate = Base + " " + Number;
				if (!Items.Exists(Item => Item.Name == Candidate)) { return Candidate; }
			}
		}

		/// <summary>
		/// The items to show, each followed by what it holds, in the list's order; while a text
		/// filters the list, only the items whose name holds it and what leads to them.
		/// </summary>
		public List<SceneItem> Shown()
		{
			List<SceneItem> Result = new List<SceneItem>();
			AddLevel(0, Result);
			return Result;
		}

		private void AddLevel(ulong Parent, List<SceneItem> Result)
		{
			IEnumerable<SceneItem> Level = Children(Parent);
			if (Order == 1)
			{
				Level = Level.OrderBy(Item => Item.Name, StringComparer.CurrentCultureIgnoreCase);
			}
			foreach (SceneItem Item in Level)
			{
				if (!Matches(Item)) { continue; }
				Result.Add(Item);
				AddLevel(Item.ID, Result);
			}
		}

		private bool Matches(SceneItem Item)
		{
			if (!Filter || string.IsNullOrEmpty(Text)) { return true; }
			return Item.Name.IndexOf(Text, StringComparison.CurrentCultureIgnoreCase) >= 0 || Children(Item.ID).Exists(Matches);
		}

		/// <summary>
		/// Bold for the items that hold others.
		/// </summary>
		protected BaseNode.WEFontColorAndStyle Font(SceneItem Item)
		{
			bool Holds = Item.Link == null && (Item.Values == null || Items.Exists(Other => Other.ParentID == Item.ID));
			return Holds ? BaseNode.WEFontColorAndStyle.eFontWhiteBold : BaseNode.WEFontColorAndStyle.eFontWhite;
		}

		protected static bool Flag(SceneItem Item, SceneDialog.FlagHandler Handler)
		{
			return Item.Values != null && Item.Dialog.Flag(Handler, Item.Values);
		}
	}

	/// <summary>
	/// The views; the thumbnails show those of the current view's kind, through the application's
	/// views (ThumbnailMgr.BuildList).
	/// </summary>
	internal sealed unsafe class ViewList : SceneList
	{
		public override void Send()
		{
			WCApplication4* Application = RenderWindow.Wrap.Application;
			List<SceneItem> Shown = this.Shown().FindAll(Item => XCScene.CurrentView == null || Item.Type == XCScene.CurrentView.Type);
			if (Application->Views != null) { Marshal.FreeHGlobal((IntPtr)Application->Views); }
			Application->Views = (XCViewInfoForList*)Marshal.AllocHGlobal(Math.Max(Shown.Count, 1) * sizeof(XCViewInfoForList));
			Application->ViewCount = Shown.Count;
			for (int i = 0; i < Shown.Count; i++)
			{
				XCViewInfoForList Info = new XCViewInfoForList();
				Info.mFontColorAndStyle = Font(Shown[i]);
				Info.ID = Shown[i].ID;
				Info.ParentID = Shown[i].ParentID;
				Info.Name.Set(Shown[i].Name);
				Info.IsExpanded = Shown[i].IsExpanded;
				Info.IsSelected = Shown[i].IsSelected;
				Application->Views[i] = Info;
			}
			Engine.Instance.WThumbnailMgr.ThumbnailRefreshList();
		}

		public override void Refresh(SceneItem Item)
		{
			Send();
		}

		public override void Selected(SceneItem Item)
		{
			Send();
		}

		public override void Remove(SceneItem Item)
		{
			base.Remove(Item);
			XCScene.Heliodons.Items.RemoveAll(Node => Node.Link == Item);
		}

		/// <summary>
		/// The copy of a view uses the heliodon of the view.
		/// </summary>
		protected override void Copied(SceneItem Item, SceneItem Copy)
		{
			SceneItem Node = XCScene.Heliodons.Items.Find(Other => Other.Link == Item);
			if (Node != null)
			{
				XCScene.Heliodons.Add(new SceneItem { ID = XCScene.NewID(), ParentID = Node.ParentID, Name = Copy.Name, Type = Node.Type, Link = Copy });
			}
		}
	}

	internal sealed unsafe class LightList : SceneList
	{
		public override void Send()
		{
			LightMgr Manager = Engine.Instance.WLightMgr;
			Manager.ResetLight();
			foreach (SceneItem Item in Shown())
			{
				XCLightListItemData Data = Make(Item);
				Manager.AddLightItem(&Data);
			}
			Manager.EndLight();
		}

		public override void Refresh(SceneItem Item)
		{
			XCLightListItemData Data = Make(Item);
			Engine.Instance.WLightMgr.RefreshLightItem(&Data);
		}

		public override void Selected(SceneItem Item)
		{
			Engine.Instance.WLightMgr.RefreshLightSelected(Item.ID, Item.IsSelected);
		}

		private XCLightListItemData Make(SceneItem Item)
		{
			XCLightListItemData Data = new XCLightListItemData();
			Data.mFontColorAndStyle = Font(Item);
			Data.ID = Item.ID;
			Data.ParentID = Item.ParentID;
			Data.Name.Set(Item.Name);
			Data.IsExpanded = Item.IsExpanded;
			Data.IsSelected = Item.IsSelected;
			Data.OnOff = Flag(Item, Light => ((XCLightData*)Light)->mOnOff);
			Data.Type = (LightData.WEListItemType)Item.Type;
			return Data;
		}
	}

	/// <summary>
	/// The heliodons, each holding nodes of the views that use it.
	/// </summary>
	internal sealed unsafe class HeliodonList : SceneList
	{
		public override void Send()
		{
			HeliodonMgr Manager = Engine.Instance.WHeliodonMgr;
			Manager.ResetHeliodon();
			foreach (SceneItem Item in Shown())
			{
				XCHeliodonListItemData Data = Make(Item);
				Manager.AddHeliodonItem(&Data);
			}
			Manager.EndHeliodon();
		}

		public override void Refresh(SceneItem Item)
		{
			XCHeliodonListItemData Data = Make(Item);
			Engine.Instance.WHeliodonMgr.RefreshHeliodonItem(&Data);
		}

		public override void Selected(SceneItem Item)
		{
			Engine.Instance.WHeliodonMgr.RefreshHeliodonSelected(Item.ID, Item.IsSelected);
		}

		/// <summary>
		/// The view nodes tell again their view's name and whether it is the current view.
		/// </summary>
		public void RefreshViews()
		{
			foreach (SceneItem Item in Items)
			{
				if (Item.Link != null) { Refresh(Item); }
			}
		}

		private XCHeliodonListItemData Make(SceneItem Item)
		{
			XCHeliodonListItemData Data = new XCHeliodonListItemData();
			Data.mFontColorAndStyle = Font(Item);
			Data.ID = Item.ID;
			Data.ParentID = Item.ParentID;
			Data.Name.Set(Item.Link != null ? Item.Link.Name : Item.Name);
			Data.IsExpanded = Item.IsExpanded;
			Data.IsSelected = Item.IsSelected;
			if (Item.Values != null)
			{
				fixed (byte* Heliodon = Item.Values) { Data.Placement = (int)((XCHeliodonData*)Heliodon)->mLocationType; }
			}
			Data.mViewIsCurrentView = Item.Link != null && Item.Link == XCScene.CurrentView;
			Data.Type = (HeliodonData.WEHeliodonNodeType)Item.Type;
			return Data;
		}
	}

	/// <summary>
	/// The materials, each shown by the inspector of its shader.
	/// </summary>
	internal sealed unsafe class ShaderList : SceneList
	{
		/// <summary>
		/// The options of a material that the list shows and changes.
		/// </summary>
		private sealed class Options
		{
			public bool Visible = true;
			public bool CastShadows = true;
			public bool ReceiveShadows = true;
			public double Smoothness;
			public double Bevel;
		}

		private readonly Dictionary<SceneItem, Options> MaterialOptions = new Dictionary<SceneItem, Options>();

		private Options OptionsOf(SceneItem Item)
		{
			Options Result;
			if (!MaterialOptions.TryGetValue(Item, out Result))
			{
				Result = new Options();
				MaterialOptions[Item] = Result;
			}
			return Result;
		}

		/// <summary>
		/// The material takes the options and is told again.
		/// </summary>
		public void SetOptions(ulong ID, bool Visible, bool CastShadows, bool ReceiveShadows, double Smoothness, double Bevel)
		{
			SceneItem Item = Find(ID);
			if (Item == null) { return; }
			Options Values = OptionsOf(Item);
			Values.Visible = Visible;
			Values.CastShadows = CastShadows;
			Values.ReceiveShadows = ReceiveShadows;
			Values.Smoothness = Smoothness;
			Values.Bevel = Bevel;
			Refresh(Item);
		}

		public override void Send()
		{
			ShaderMgr Manager = Engine.Instance.WShaderMgr;
			Manager.ResetShader();
			foreach (SceneItem Item in Shown())
			{
				XCShaderListItemData Data = Make(Item);
				Manager.AddShaderItem(&Data);
			}
			Manager.EndShader();
		}

		public override void Refresh(SceneItem Item)
		{
			XCShaderListItemData Data = Make(Item);
			Engine.Instance.WShaderMgr.RefreshShaderItem(&Data);
		}

		public override void Selected(SceneItem Item)
		{
			Engine.Instance.WShaderMgr.RefreshShaderSelected(Item.ID, Item.IsSelected);
		}

		private XCShaderListItemData Make(SceneItem Item)
		{
			XCShaderListItemData Data = new XCShaderListItemData();
			Data.mFontColorAndStyle = Font(Item);
			Data.ID = Item.ID;
			Data.ParentID = Item.ParentID;
			Data.Name.Set(Item.Name);
			Data.IsExpanded = Item.IsExpanded;
			Data.IsSelected = Item.IsSelected;
			Data.Shader.Set(Item.Dialog != null ? Item.Dialog.Title : null);
			Data.ToolTip.Set(Item.Name);
			Data.IsOpen = Item.Dialog != null && Item.Dialog.Shown == Item;
			Data.Type = (ShaderData.WEListItemType)Item.Type;
			Options Values = OptionsOf(Item);
			Data.CanRemove = !XCScene.IsMaterialUsed(Item);
			Data.mVisible = Values.Visible;
			Data.mCastShadows = Values.CastShadows;
			Data.mReceiveShadows = Values.ReceiveShadows;
			Data.mMaterialSmoothness = Values.Smoothness;
			Data.mMaterialBevel = Values.Bevel;
			Data.mVisibleState = Data.mCastShadowsState = Data.mReceiveShadowsState = true;
			return Data;
		}
	}

	/// <summary>
	/// The layers and the objects they hold; the layers also fill the layer popup.
	/// </summary>
	internal sealed unsafe class ObjectList : SceneList
	{
		public override void Send()
		{
			ObjectMgr Manager = Engine.Instance.WObjectMgr;
			List<SceneItem> Shown = this.Shown();
			Manager.ResetLayer();
			foreach (SceneItem Item in Shown.FindAll(IsLayer))
			{
				XCLayerListItemData Data = Make<XCLayerListItemData>(Item);
				Manager.AddLayerItem(&Data);
			}
			Manager.EndLayer();
			Manager.ResetObject();
			foreach (SceneItem Item in Shown.FindAll(Item => !IsLayer(Item)))
			{
				XCObjectListItemData Data = Make<XCObjectListItemData>(Item);
				Manager.AddObjectItem(&Data);
			}
			Manager.EndObject();
			Manager.ResetPopup();
			foreach (SceneItem Item in Items.FindAll(IsLayer))
			{
				XCLayerListItemData Data = Make<XCLayerListItemData>(Item);
				Manager.AddPopupItem(&Data);
			}
			Manager.EndPopup();
		}

		public override void Refresh(SceneItem Item)
		{
			ObjectMgr Manager = Engine.Instance.WObjectMgr;
			if (IsLayer(Item))
			{
				XCLayerListItemData Data = Make<XCLayerListItemData>(Item);
				Manager.RefreshLayerItem(&Data);
				Manager.RefreshPopupItem(&Data);
			}
			else
			{
				XCObjectListItemData Data = Make<XCObjectListItemData>(Item);
				Manager.RefreshObjectItem(&Data);
			}
		}

		public override void Selected(SceneItem Item)
		{
			if (IsLayer(Item))
			{
				Engine.Instance.WObjectMgr.RefreshLayerSelected(Item.ID, Item.IsSelected);
			}
			else
			{
				Engine.Instance.WObjectMgr.RefreshObjectSelected(Item.ID, Item.IsSelected);
			}
		}

		private static bool IsLayer(SceneItem Item)
		{
			return Item.Type == (int)LayerData.WEListItemType.eLayer;
		}

		// XCLayerListItemData and XCObjectListItemData have the same fields.
		private T Make<T>(SceneItem Item) where T : unmanaged
		{
			XCLayerListItemData Data = new XCLayerListItemData();
			Data.mFontColorAndStyle = Font(Item);
			Data.ID = Item.ID;
			Data.ParentID = Item.ParentID;
			Data.Name.Set(Item.Name);
			Data.IsExpanded = Item.IsExpanded;
			Data.IsSelected = Item.IsSelected;
			Data.ToolTip.Set(Item.Name);
			Data.Type = (LayerData.WEListItemType)Item.Type;
			if (IsLayer(Item) && Item.Values != null)
			{
				fixed (byte* Layer = Item.Values) { Data.DefaultForType = ((XCLayerData*)Layer)->mDefaultForType; }
			}
			return *(T*)&Data;
		}
	}

	/// <summary>
	/// The panoramas and their nodes.
	/// </summary>
	internal sealed unsafe class PanoramaList : SceneList
	{
		public override void Send()
		{
			PanoramaV2Mgr Manager = Engine.Instance.WPanoramaV2Mgr;
			Manager.ResetPanoramaV2();
			foreach (SceneItem Item in Shown())
			{
				XCPanoramaV2ListItemData Data = Make(Item);
				Manager.AddPanoramaV2Item(&Data);
			}
			Manager.EndPanoramaV2();
		}

		public override void Refresh(SceneItem Item)
		{
			XCPanoramaV2ListItemData Data = Make(Item);
			Engine.Instance.WPanoramaV2Mgr.RefreshPanoramaV2Item(&Data);
		}

		public override void Selected(SceneItem Item)
		{
			Engine.Instance.WPanoramaV2Mgr.RefreshPanoramaV2Selected(Item.ID, Item.IsSelected);
		}

		private XCPanoramaV2ListItemData Make(SceneItem Item)
		{
			XCPanoramaV2ListItemData Data = new XCPanoramaV2ListItemData();
			Data.mFontColorAndStyle = Font(Item);
			Data.ID = Item.ID;
			Data.ParentID = Item.ParentID;
			Data.Name.Set(Item.Name);
			Data.IsExpanded = Item.IsExpanded;
			Data.IsSelected = Item.IsSelected;
			Data.mType = (PanoramaV2Data.WEListItemType)Item.Type;
			Data.mIsFirstNode = Item.Type == (int)PanoramaV2Data.WEListItemType.ePanoramaV2Node && Children(Item.ParentID)[0] == Item;
			return Data;
		}
	}
}
