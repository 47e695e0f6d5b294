namespace Renderer
{
	public partial class LightMgr
	{
		/// <summary>
		/// Makes a list node of the engine's light item.
		/// </summary>
		private unsafe LightNode ConvertXCLightToNode(XCLightListItemData* Item)
		{
			LightNode Node = new LightNode();
			Node.mFontColorAndStyle = Item->mFontColorAndStyle;
			Node.ID = Item->ID;
			Node.ParentID = Item->ParentID;
			Node.Name = Item->Name.Get();
			Node.IsExpanded = Item->IsExpanded;
			Node.IsSelected = Item->IsSelected;
			Node.OnOff = Item->OnOff;
			Node.IsObjectType = Item->IsObjectType;
			Node.Type = Item->Type;
			return Node;
		}
	}
}
