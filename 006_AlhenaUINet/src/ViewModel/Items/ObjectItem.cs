/*
 * Tree-list item for an object or layer node, following the same pattern as the other list items.
 * Read-only properties read the base Node cast to ObjectNode and fall back to defaults when there
 * is no node. Renames and expansion changes are sent by ID to the engine's object manager.
 * Initialize gives layer items a pair of icons chosen by the layer's DefaultForType: Image is the
 * "off" picture and ImageB the "on" picture, both loaded from application resources through pack
 * URIs. Non-layer items keep whatever images they already had.
 */
using System;
using Renderer;
using static Renderer.LayerData;
using System.Windows.Media.Imaging;
using System.Windows;

namespace AlhenaUINet.ViewModel.Items
{
    public class ObjectItem : BaseListItem
    {
        private FontWeight _IsActif;
        private BitmapImage _ImageB;
        private BitmapImage _Image;
      
        /// <summary>
        /// False when there is no node.
        /// </summary>
        public bool DefinedAsTarget
        {
            get
            {
                if (Node != null)
                {
                    return (Node as ObjectNode).DefinedAsTarget;
                }
                return false;
            }
        }

        /// <summary>
        /// Defaults to eLayer when there is no node.
        /// </summary>
        public WEListItemType Type
        {
            get
            {
                if (Node != null)
                {
                    return (Node as ObjectNode).Type;
                }
                return WEListItemType.eLayer;
            }
        }

        /// <summary>
        /// Holds a FontWeight despite its name. Setting it raises a change notification.
        /// </summary>
        public FontWeight IsActif
        {
            get { return _IsActif; }
            set { _IsActif = value; OnPropertyChanged("IsActif"); }
        }
        
                
        public BitmapImage ImageB
        {
            get { return _ImageB; }
            set { _ImageB = value; OnPropertyChanged("ImageB"); }
        }

        public BitmapImage Image
        {
            get { return _Image; }
            set { _Image = value; OnPropertyChanged("Image"); }
        }

        /// <summary>
        /// An empty node tooltip is returned as null, so bindings receive no tooltip at all rather
        /// than an empty string.
        /// </summary>
        public string ToolTip
        {
            get
            {
                if (Node != null && (Node as ObjectNode).ToolTip != "")
                    return (Node as ObjectNode).ToolTip;
                else
                    return null;
            }
        }

    
        protected override void ChangeExpand(bool Value)
        {
            Engine.Instance.WObjectMgr.ChangeExpand(ID, Value);
        }
        protected override void ChangeName(string Value)
        {
            Engine.Instance.WObjectMgr.ChangeItemName(ID, Value);
        }

        public override void Initialize(object Args)
        {
            base.Initialize(Args);


 
            // Only layers get icons. Each call creates new BitmapImage instances for both Image
            // and ImageB.
            if (Type == WEListItemType.eLayer)
            {
                // A DefaultForType value outside these six cases leaves both images unchanged.
                switch ((Node as ObjectNode).DefaultForType)
                {
                    case WEDefaultForType.eDefaultForAnimated:
                        Image = new BitmapImage(new Uri("pack://application:,,,/Resources/img/i_layer_people_off.png"));
                        ImageB = new BitmapImage(new Uri("pack://application:,,,/Resources/img/i_layer_people_on.png"));
                        break;
                    case WEDefaultForType.eDefaultForBillboards:
                        Image = new BitmapImage(new Uri("pack://application:,,,/Resources/img/i_layer_billboard_off.png"));
                        ImageB = new BitmapImage(new Uri("pack://application:,,,/Resources/img/i_layer_billboard_on.png"));
                        break;
                    case WEDefaultForType.eDefaultForLightObjects:
                        Image = new BitmapImage(new Uri("pack://application:,,,/Resources/img/i_layer_light_off.png"));
                        ImageB = new BitmapImage(new Uri("pack://application:,,,/Resources/img/i_layer_light_on.png"));
                        break;
                    case WEDefaultForType.eDefaultForObject:
                        Image = new BitmapImage(new Uri("pack://application:,,,/Resources/img/i_layer_object_off.png"));
                        ImageB = new BitmapImage(new Uri("pack://application:,,,/Resources/img/i_layer_object_on.png"));
                        break;
                    case WEDefaultForType.eDefaultForPlants:
                        Image = new BitmapImage(new Uri("pack://application:,,,/Resources/img/i_layer_plant_off.png"));
                        ImageB = new BitmapImage(new Uri("pack://application:,,,/Resources/img/i_layer_plant_on.png"));
                        break;
                    case WEDefaultForType.eDefaultForNone:
                        Image = new BitmapImage(new Uri("pack://application:,,,/Resources/img/i_layer_std_off.png"));
                        ImageB = new BitmapImage(new Uri("pack://application:,,,/Resources/img/i_layer_std_on.png"));
                        break;
                }
            }
      
            // DefinedAsTarget is computed from the node, so it is announced again after
            // initialisation.
            OnPropertyChanged("DefinedAsTarget");
            OnPropertyChanged();
        }
    }
}
