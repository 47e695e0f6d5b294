/*
 * Copies engine layer and object list items, each read through a pointer, into new managed
 * ObjectNodes. The two native item types fill the very same node fields, so a layer node and an
 * object node differ only in the values copied, such as Type.
 */
namespace Renderer
{
	public partial class ObjectMgr
	{
		/// <summary>
		/// Makes a list node of the engine's layer item.
		/// </summary>
		private unsafe ObjectNode ConvertXCLayerToNode(XCLayerListItemData* Item)
		{
			ObjectNode Node = new ObjectNode();
			Node.mFontColorAndStyle = Item->mFontColorAndStyle;
			Node.ID = Item->ID;
			Node.ParentID = Item->ParentID;
			Node.Name = Item->Name.Get();
			Node.IsExpanded = Item->IsExpanded;
			Node.IsSelected = Item->IsSelected;
			// ToolTip, like Name, goes through Get() to become the node's text.
			Node.ToolTip = Item->ToolTip.Get();
			Node.DefinedAsTarget = Item->DefinedAsTarget;
			Node.Type = Item->Type;
			Node.DefaultForType = Item->DefaultForType;
			return Node;
		}

		/// <summary>
		/// Makes a list node of the engine's object item.
		/// </summary>
		private unsafe ObjectNode ConvertXCObjectToNode(XCObjectListItemData* Item)
		{
			// Fills the same fields as ConvertXCLayerToNode in the same order; keep the two in
			// step when a field is added.
			ObjectNode Node = new ObjectNode();
			Node.mFontColorAndStyle = Item->mFontColorAndStyle;
			Node.ID = Item->ID;
			Node.ParentID = Item->ParentID;
			Node.Name = Item->Name.Get();
			Node.IsExpanded = Item->IsExpanded;
			Node.IsSelected = Item->IsSelected;
			Node.ToolTip = Item->ToolTip.Get();
			Node.DefinedAsTarget = Item->DefinedAsTarget;
			Node.Type = Item->Type;
			Node.DefaultForType = Item->DefaultForType;
			return Node;
		}
	}
}
