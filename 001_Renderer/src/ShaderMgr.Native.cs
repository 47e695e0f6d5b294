/*
 * Copies an engine shader list item, read through a pointer, into a new managed ShaderNode; it is
 * static because it reads only the item and uses no manager state.
 */
namespace Renderer
{
	public partial class ShaderMgr
	{
		/// <summary>
		/// Makes a list node of the engine's shader item.
		/// </summary>
		private static unsafe ShaderNode ConvertXCShaderToNode(XCShaderListItemData* Item)
		{
			ShaderNode Node = new ShaderNode();
			Node.mFontColorAndStyle = Item->mFontColorAndStyle;
			Node.ID = Item->ID;
			Node.ParentID = Item->ParentID;
			Node.Name = Item->Name.Get();
			Node.IsExpanded = Item->IsExpanded;
			Node.IsSelected = Item->IsSelected;
			Node.Shader = Item->Shader.Get();
			Node.ToolTip = Item->ToolTip.Get();
			Node.IsOpen = Item->IsOpen;
			Node.CanRemove = Item->CanRemove;
			Node.Type = Item->Type;
			// Each option is copied with its State field; ChangeValue sends back only the visible,
			// shadow, smoothness and bevel values, not the State fields.
			Node.mReceiveShadows = Item->mReceiveShadows;
			Node.mReceiveShadowsState = Item->mReceiveShadowsState;
			Node.mCastShadows = Item->mCastShadows;
			Node.mCastShadowsState = Item->mCastShadowsState;
			Node.mVisible = Item->mVisible;
			Node.mVisibleState = Item->mVisibleState;
			Node.mIsPortal = Item->mIsPortal;
			Node.mIsPortalState = Item->mIsPortalState;
			// Smoothness and bevel bring their Min and Max bounds along with the current value.
			Node.mMaterialSmoothness = Item->mMaterialSmoothness;
			Node.mMaterialSmoothnessMax = Item->mMaterialSmoothnessMax;
			Node.mMaterialSmoothnessMin = Item->mMaterialSmoothnessMin;
			Node.mMaterialBevelMin = Item->mMaterialBevelMin;
			Node.mMaterialBevelMax = Item->mMaterialBevelMax;
			Node.mMaterialBevel = Item->mMaterialBevel;
			return Node;
		}
	}
}
