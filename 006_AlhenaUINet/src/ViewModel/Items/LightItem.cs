/*
 * Tree-list item for a light node. Type and OnOff read the base Node cast to LightNode and fall
 * back to eLight and false when there is no node. Renames and expansion are sent by ID to the
 * engine's light manager. Turning the light on or off goes through the engine's shared light
 * container.
 */
using System;
using LightData = Renderer.LightData;
using Renderer;
using System.Windows;

namespace AlhenaUINet.ViewModel.Items
{
    public class LightItem : BaseListItem
    {
        private FontWeight _IsBold;

        public LightData.WEListItemType Type
        {
            get 
            {
                if (Node != null)
                {
                    return (Node as LightNode).Type;
                }
                return LightData.WEListItemType.eLight;
            }
        }

        public bool OnOff
        {
            get 
            { 
                if (Node != null) 
                { 
                    return (Node as LightNode).OnOff; 
                } 
                return false; 
            }
            // Ignored while IsInit is set. Otherwise the value and the undoable flag are written
            // into the container's shared Data first, and ValidateChange is called last so it sees
            // both. This item's ID is not passed to the container.
            set
            {
                if (!IsInit)
                {
                    Engine.Instance.LightContainer.Data.mOnOff = value;
                    Engine.Instance.LightContainer.Data.mUndoable = true;
                    Engine.Instance.LightContainer.ValidateChange(LightData.WELightAction.kChangeOnOff);
                }
            }
        }

        /// <summary>
        /// Holds a FontWeight, not a bool, despite its name. Each assignment raises its own change
        /// notification.
        /// </summary>
        public FontWeight IsBold
        {
            get { return _IsBold; }
            set { _IsBold = value; OnPropertyChanged("IsBold"); }
        }

        protected override void ChangeExpand(bool Value)
        {
            Engine.Instance.WLightMgr.ChangeExpand(ID, Value);
        }
        protected override void ChangeName(string Value)
        {
            Engine.Instance.WLightMgr.ChangeItemName(ID, Value);
        }

        /// <summary>
        /// Type and OnOff are computed from the node, so they are announced again after the base
        /// has set it up.
        /// </summary>
        public override void Initialize(object Args)
        {
            base.Initialize(Args);

            OnPropertyChanged("Type");
            OnPropertyChanged("OnOff");
        }
    }
}
