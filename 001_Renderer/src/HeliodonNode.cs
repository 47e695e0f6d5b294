using System;

namespace Renderer
{
    /// <summary>
    /// Heliodon list node that adds placement, a current-view flag and a node type.
    /// </summary>
    public class HeliodonNode : BaseNode
    {
        public int Placement { get; set; }
        public bool mViewIsCurrentView { get; set; }
        public HeliodonData.WEHeliodonNodeType Type {get; set;}
    }
}
