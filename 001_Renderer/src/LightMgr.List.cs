namespace Renderer
{
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	/// <summary>
	/// What the light list asks of the engine: the engine changes its scene and its answer comes
	/// back through the list's events (OnResetLight, OnAddLightItem, OnRefreshLightItem,
	/// OnRefreshLightSelected, OnEndLight).
	/// </summary>
	public partial class LightMgr
	{
		private const XCScene.EList Kind = XCScene.EList.eLights;

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ShouldSelectItem(ulong ID, [MarshalAs(UnmanagedType.U1)] bool IsMulti)
		{
			return XCScene.ShouldSelect(Kind, ID, IsMulti);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ShouldEditItem(ulong ID)
		{
			return XCScene.Has(Kind, ID);
		}

		/// <summary>
		/// The engine selects and unselects the lights; the last light selected opens in the light
		/// inspector.
		/// </summary>
		public void SelectLight(List<LightNode> Selection, List<LightNode> Unselection)
		{
			XCScene.Select(Kind, Selection.ConvertAll(Node => Node.ID), Unselection.ConvertAll(Node => Node.ID));
		}

		public void ChangeExpand(ulong ID, [MarshalAs(UnmanagedType.U1)] bool IsExpanded)
		{
			XCScene.Expand(Kind, ID, IsExpanded);
		}

		public void ChangeItemName(ulong ID, string Name)
		{
			XCScene.Rename(Kind, ID, Name);
		}

		/// <summary>
		/// Adds a copy of each selected light to its group.
		/// </summary>
		public void Duplicate()
		{
			XCScene.Duplicate(Kind, (int)LightData.WEListItemType.eLight);
		}

		/// <summary>
		/// Adds a copy of each selected group, with its lights.
		/// </summary>
		public void DuplicateGrp()
		{
			XCScene.Duplicate(Kind, (int)LightData.WEListItemType.eLightGroup);
		}

		/// <summary>
		/// Removes the selected lights and groups.
		/// </summary>
		public void Delete()
		{
			XCScene.Delete(Kind, (int)LightData.WEListItemType.eLight, (int)LightData.WEListItemType.eLightGroup);
		}

		public void DeleteGrp()
		{
			XCScene.Delete(Kind, (int)LightData.WEListItemType.eLightGroup);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool CanAddLight()
		{
			return XCScene.HasSelected(Kind, (int)LightData.WEListItemType.eLight);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool CanRemoveLight()
		{
			return XCScene.HasSelected(Kind, (int)LightData.WEListItemType.eLight);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool CanRemoveLightGroup()
		{
			return XCScene.HasSelected(Kind, (int)LightData.WEListItemType.eLightGroup);
		}

		/// <summary>
		/// Lights are dragged from group to group.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool ShouldDrag(ulong ID, [MarshalAs(UnmanagedType.U1)] bool Copying)
		{
			return XCScene.IsType(Kind, ID, (int)LightData.WEListItemType.eLight);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ShouldDrop(ulong ID, int Index, [MarshalAs(UnmanagedType.U1)] bool Copying)
		{
			return XCScene.IsType(Kind, ID, (int)LightData.WEListItemType.eLightGroup);
		}

		/// <summary>
		/// Moves (or copies) the selected lights into the group ID.
		/// </summary>
		public void MoveTo(ulong ID, [MarshalAs(UnmanagedType.U1)] bool Copying)
		{
			XCScene.MoveTo(Kind, (int)LightData.WEListItemType.eLight, ID, Copying);
		}

		/// <summary>
		/// Turns the filtering by the input text on or off.
		/// </summary>
		public void SetFilter([MarshalAs(UnmanagedType.U1)] bool Filter)
		{
			XCScene.SetFilter(Kind, Filter);
		}

		public WEListOrder GetListOrder()
		{
			return (WEListOrder)XCScene.GetOrder(Kind);
		}

		public void SetListOrder(WEListOrder Order)
		{
			XCScene.SetOrder(Kind, (int)Order);
		}

		public string GetInputText()
		{
			return XCScene.GetText(Kind);
		}

		public void SetInputText(string Text)
		{
			XCScene.SetText(Kind, Text);
		}
	}
}
