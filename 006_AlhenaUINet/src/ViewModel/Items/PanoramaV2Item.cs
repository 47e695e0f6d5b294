/*
 * Tree item for panorama nodes that sends name and expand changes to the engine's panorama manager
 * by item ID. It adds flags read from the PanoramaV2Node. IsPanoNode, and RendererType once a node
 * exists, cast Node with as and then dereference it, so they need a PanoramaV2Node. In Initialize,
 * the first-node flag is read from the node, except for items of type ePanoramaV2, which keep
 * false.
 */
using Renderer;

namespace AlhenaUINet.ViewModel.Items
{
    public class PanoramaV2Item : BaseListItem
    {
        private bool _IsFirstNode;

        public bool IsPanoNode
        {
            get { return (Node as PanoramaV2Node).mType == PanoramaV2Data.WEListItemType.ePanoramaV2Node; }
        }

        public bool IsFirstNode
        {
            get { return _IsFirstNode; }
            set 
            {
                // Only a switch to true made outside initialisation marks the panorama data as
                // undoable and validates the change. Setting false, or setting it during init,
                // only stores the value.
                if (value == true && _IsInit == false)
                {
                    if (_IsFirstNode != value)
                    {
                        Engine.Instance.PanoramaV2Container.Data.mUndoable = true;
                        Engine.Instance.PanoramaV2Container.ValidateChange(ViewDataBase.WEViewAction.kChangeMakeFirstNode);
                    }
                }
                _IsFirstNode = value;
            }
        }

        /// <summary>
        /// A short tag for the two recognised renderer kinds; any other kind, or no node, gives an
        /// empty string.
        /// </summary>
        public string RendererType
        {
            get 
            {
                if (Node == null)
                    return "";
                else
                {
                    switch ((Node as PanoramaV2Node).RendererType)
                    {
                        case RenderParamData.WERendererType.kSolrator_Physical_Index:
                            return "[P]";
                                                        
                        case RenderParamData.WERendererType.kSolrator_WhiteModel_Index:
                            return "[W]";
                    }
                    return "";
                }
            }
        }

        protected override void ChangeExpand(bool Value)
        {
            Engine.Instance.WPanoramaV2Mgr.ChangeExpand(ID, Value);
        }

        protected override void ChangeName(string Value)
        {
            Engine.Instance.WPanoramaV2Mgr.ChangeItemName(ID, Value);
        }

        public override void Initialize(object Args)
        {
            base.Initialize(Args);

            PanoramaV2Node Item = Node as PanoramaV2Node;

            // Reset first so that a reused item whose new node has no first-node flag does not
            // keep the old value.
            _IsFirstNode = false;

            if (Item != null)
            {
                if (Item.mType != PanoramaV2Data.WEListItemType.ePanoramaV2)
                    _IsFirstNode = Item.mIsFirstNode;
            }
            OnPropertyChanged();
        }
    }
}
