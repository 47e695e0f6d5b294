/*
 * Carries the delete-layer choices: whether to move the layer's content, the layer list and a
 * chosen index.
 */
namespace Renderer
{
    using System;
    using System.Collections;

    public class WCDeleteLayerValues
    {
        public bool mMoveLayerContent { get; set; }

        public ArrayList mLayerList { get; set; }

        public int Index { get; set; }
    }
}
