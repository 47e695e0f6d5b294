/*
 * Tree-list item for a heliodon node. Its read-only properties read the base Node cast to
 * HeliodonNode. Renames, expansion changes and view selection are forwarded by ID to the engine's
 * heliodon manager. Initialize picks the icon from the node's Placement, then raises notifications
 * for IsBold and Image together. The Image setter raises no notification while IsInit is set.
 */
using System;
using WindowsStyle.Tools;
using System.Windows.Media.Imaging;
using HelioData = Renderer.HeliodonData;
using Renderer;
using System.Windows;
namespace AlhenaUINet.ViewModel.Items
{
    [Serializable]
    public class HeliodonItem : BaseListItem
    {
        private BitmapSource _Image;

        public BitmapSource Image
        {
            get { return _Image; }
            // Notification is skipped while IsInit is set, which leaves the final notification to
            // Initialize.
            set { _Image = value; if (!IsInit) { OnPropertyChanged("Image"); } }
         }
        
        public bool IsHeliodon
        {
            get { return (Node as HeliodonNode).Type == HelioData.WEHeliodonNodeType.eHeliodonNode; }
        }

        public bool IsView
        {
            get { return (Node as HeliodonNode).Type == HelioData.WEHeliodonNodeType.eViewNode; }
        }

        public bool ViewIsCurrentView
        {
            get { return (Node as HeliodonNode).mViewIsCurrentView; }
            // Only true is acted on: it asks the manager to select this item's view. The value
            // read back comes from the node, not from this setter.
            set
            {
                if (value)
                    Engine.Instance.WHeliodonMgr.SelectView(ID);
            }
        }

        protected override void ChangeExpand(bool Value)
        {
            Engine.Instance.WHeliodonMgr.ChangeExpand(ID, Value);
        }
        protected override void ChangeName(string Value)
        {
            Engine.Instance.WHeliodonMgr.ChangeItemName(ID, Value);
        }

        public override void Initialize(object Args)
        {
            base.Initialize(Args);
            // Heliodon nodes get the icon for Placement 0, 1 or 2. Any other Placement leaves
            // Image as it was. All other node types get no image.
            if ((Node as HeliodonNode).Type == HelioData.WEHeliodonNodeType.eHeliodonNode)
            {
                if ((Node as HeliodonNode).Placement==0)
                Image = ImageTools.GetResourceBitmapImage("img/i_heliodon_manual_off.png");
                
                else if ((Node as HeliodonNode).Placement==1)
                Image = ImageTools.GetResourceBitmapImage("img/i_heliodon_45_off.png");  

                    else if ((Node as HeliodonNode).Placement==2)
                Image = ImageTools.GetResourceBitmapImage("img/i_heliodon_localisation_off.png");  
            }
            
            else
            Image = null;

            // Raised here because the Image setter may have stayed silent while IsInit was set.
            OnPropertyChanged("IsBold");
            OnPropertyChanged("Image");

        }
    }
}
