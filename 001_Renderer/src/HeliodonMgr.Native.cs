/*
 * Copies an engine heliodon list item, read through a pointer, field by field into a new managed
 * HeliodonNode.
 */
namespace Renderer
{
	public partial class HeliodonMgr
	{
		/// <summary>
		/// Makes a list node of the engine's heliodon item.
		/// </summary>
		private unsafe HeliodonNode ConvertXCHeliodonToNode(XCHeliodonListItemData* Item)
		{
			HeliodonNode Node = new HeliodonNode();
			Node.mFontColorAndStyle = Item->mFontColorAndStyle;
			Node.ID = Item->ID;
			Node.ParentID = Item->ParentID;
			// Name.Get() turns the native name into the node's text.
			Node.Name = Item->Name.Get();
			Node.IsExpanded = Item->IsExpanded;
			Node.IsSelected = Item->IsSelected;
			Node.Placement = Item->Placement;
			Node.mViewIsCurrentView = Item->mViewIsCurrentView;
			Node.Type = Item->Type;
			return Node;
		}
	}
}
