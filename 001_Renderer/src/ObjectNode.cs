/*
 * Layer tree node that adds a tooltip, target flag, item type and default-for category to
 * BaseNode.
 */
using System;

namespace Renderer
{
	public class ObjectNode : BaseNode
	{
        public string ToolTip { get; set; }
        public bool DefinedAsTarget { get; set; }
        public LayerData.WEListItemType Type { get; set; }
        public LayerData.WEDefaultForType DefaultForType { get; set; }
    }
}
