/*
 * A BaseNode that also holds a raw pointer to a native timeline list item, stored and returned as
 * is.
 */
namespace Renderer
{
    public class TimelineNode : BaseNode
    {
        private unsafe XCTimelineListItemData* _mXCItem;
        public unsafe XCTimelineListItemData* mXCItem
        {
            get { return _mXCItem; }
            set { _mXCItem = value; }
        }
    }
}
