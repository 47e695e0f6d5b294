/*
 * Copies an engine panorama list item, read through a pointer, field by field into a new managed
 * PanoramaV2Node.
 */
namespace Renderer
{
	public partial class PanoramaV2Mgr
	{
		/// <summary>
		/// Makes a list node of the engine's panorama item.
		/// </summary>
		private unsafe PanoramaV2Node ConvertXCPanoramaV2ToNode(XCPanoramaV2ListItemData* Item)
		{
			PanoramaV2Node Node = new PanoramaV2Node();
			Node.mFontColorAndStyle = Item->mFontColorAndStyle;
			Node.ID = Item->ID;
			Node.ParentID = Item->ParentID;
			Node.Name = Item->Name.Get();
			Node.IsExpanded = Item->IsExpanded;
			Node.IsSelected = Item->IsSelected;
			// mIsFirstNode, mType and RendererType are the panorama fields; the rest match the
			// other list nodes.
			Node.mIsFirstNode = Item->mIsFirstNode;
			Node.mType = Item->mType;
			Node.RendererType = Item->RendererType;
			return Node;
		}
	}
}
