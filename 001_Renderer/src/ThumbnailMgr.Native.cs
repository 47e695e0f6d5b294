/*
 * Turns the engine application's native array of views into a managed list of ThumbnailNode, one
 * node per entry, each filled field by field from its native entry.
 */
using System.Collections.Generic;

namespace Renderer
{
	public partial class ThumbnailMgr
	{
		/// <summary>
		/// Makes a thumbnail of the engine's view.
		/// </summary>
		private unsafe ThumbnailNode ConvertXCViewToThumbnail(XCViewInfoForList* Item)
		{
			ThumbnailNode Node = new ThumbnailNode();
			Node.mFontColorAndStyle = Item->mFontColorAndStyle;
			Node.ID = Item->ID;
			Node.ParentID = Item->ParentID;
			Node.Name = Item->Name.Get();
			Node.IsExpanded = Item->IsExpanded;
			Node.IsSelected = Item->IsSelected;
			Node.Image = Item->Image.Get();
			Node.Height = Item->Height;
			Node.Width = Item->Width;
			Node.RendererType = Item->RendererType;
			return Node;
		}

		/// <summary>
		/// The thumbnails of every view of the application's document.
		/// </summary>
		private unsafe List<ThumbnailNode> BuildList()
		{
			List<ThumbnailNode> List = new List<ThumbnailNode>();
			// A null application pointer skips the loop, so the caller gets an empty list rather
			// than null.
			WCApplication4* Application = (WCApplication4*)RenderWindow.Wrap.SP().ToPointer();
			if (Application != null)
			{
				for (int i = 0; i < Application->ViewCount; i++)
				{
					// Views + i steps by whole entries, so with ViewCount 3 the entries at offsets
					// 0, 1 and 2 are converted, in that order.
					List.Add(ConvertXCViewToThumbnail(Application->Views + i));
				}
			}
			return List;
		}
	}
}
