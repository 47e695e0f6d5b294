/*
 * Wraps a ShaderNode held in the base list item's Node so a WPF list can bind to its material
 * settings and display style. Each editable property reads a field straight from the node; on a
 * set it writes the field back and reports the change to Engine.Instance.WShaderMgr with the
 * matching WEShaderAction. The State, Min and Max properties are read-only views of the same node.
 * CalculateFontStyle picks the text color and weight, the Color2 brush and the ShaderName suffix
 * from the node's item type and flags, and renames and expand changes go to the same manager by
 * ID.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AlhenaUINet.ViewModel.Commands;
using Renderer;
using static Renderer.ShaderData;

namespace AlhenaUINet.ViewModel.Items
{
    /// <summary>
    /// Every getter falls back to false, 0 or null while Node is null, but the setters and
    /// CopyMaterialParameterFrom cast Node directly, so a ShaderNode must be attached before they
    /// are used.
    /// </summary>
    public class ShaderItem : BaseListItem
    {
        private string _ShaderName;
        private Brush _Color2;

        public Boolean Visible
        {
            get
            {
                return Node == null ? false : ((ShaderNode)Node).mVisible;
            }
            set
            {
                // While _IsInit is set, the assignment is dropped entirely: the node keeps its old
                // value and the manager is not called. The same guard is used by every editable
                // property below.
                if (!_IsInit)
                {
                    ((ShaderNode)Node).mVisible = value;
                    // The node field is written first so that the node handed to ChangeValue
                    // already holds the new value.
                    Engine.Instance.WShaderMgr.ChangeValue((ShaderNode)Node, WEShaderAction.kChangeMaterialVisible);
                }
            }
        }

        /// <summary>
        /// Read-only companion of Visible; within this class only CopyMaterialParameterFrom writes
        /// mVisibleState.
        /// </summary>
        public Boolean VisibleState
        {
            get
            {
                return Node == null ? false : ((ShaderNode)Node).mVisibleState;
            }
        }

        public Boolean ReceiveShadows
        {
            get
            {
                return Node == null ? false : ((ShaderNode)Node).mReceiveShadows;
            }
            set
            {
                if (!_IsInit)
                {
                    ((ShaderNode)Node).mReceiveShadows = value;
                    Engine.Instance.WShaderMgr.ChangeValue((ShaderNode)Node, WEShaderAction.kChangeMaterialReceiveShadows);
                }
            }
        }

        public Boolean ReceiveShadowsState
        {
            get
            {
                return Node == null ? false : ((ShaderNode)Node).mReceiveShadowsState;
            }
        }

        public Boolean CastShadows
        {
            get
            {
                return Node == null ? false : ((ShaderNode)Node).mCastShadows;
            }
            set
            {
                if (!_IsInit)
                {
                    ((ShaderNode)Node).mCastShadows = value;
                    Engine.Instance.WShaderMgr.ChangeValue((ShaderNode)Node, WEShaderAction.kChangeMaterialCastShadows);
                }
            }
        }

        public Boolean CastShadowsState
        {
            get
            {
                return Node == null ? false : ((ShaderNode)Node).mCastShadowsState;
            }
        }

        /// <summary>
        /// The setter passes the value through as given; the allowed range is exposed separately by
        /// the read-only MaterialSmoothnessMin and MaterialSmoothnessMax.
        /// </summary>
        public Double MaterialSmoothness
        {
            get
            {
                return Node == null ? 0 : ((ShaderNode)Node).mMaterialSmoothness;
            }
            set
            {
                if (!_IsInit)
                {
                    ((ShaderNode)Node).mMaterialSmoothness = value;
                    Engine.Instance.WShaderMgr.ChangeValue((ShaderNode)Node, WEShaderAction.kChangeMaterialSmoothness);
                }
            }
        }

        public Double MaterialSmoothnessMax
        {
            get
            {
                return Node == null ? 0 : ((ShaderNode)Node).mMaterialSmoothnessMax;
            }
        }

        public Double MaterialSmoothnessMin
        {
            get
            {
                return Node == null ? 0 : ((ShaderNode)Node).mMaterialSmoothnessMin;
            }
        }

        public Double MaterialBevelMin
        {
            get
            {
                return Node == null ? 0 : ((ShaderNode)Node).mMaterialBevelMin;
            }
        }

        public Double MaterialBevelMax
        {
            get
            {
                return Node == null ? 0 : ((ShaderNode)Node).mMaterialBevelMax;
            }
        }

        /// <summary>
        /// Same pattern as MaterialSmoothness, with the bounds exposed by MaterialBevelMin and
        /// MaterialBevelMax.
        /// </summary>
        public Double MaterialBevel
        {
            get
            {
                return Node == null ? 0 : ((ShaderNode)Node).mMaterialBevel;
            }
            set
            {
                if (!_IsInit)
                {
                    ((ShaderNode)Node).mMaterialBevel = value;
                    Engine.Instance.WShaderMgr.ChangeValue((ShaderNode)Node, WEShaderAction.kChangeMaterialBevel);
                }
            }
        }

        /// <summary>
        /// Secondary brush for the row; within this class it is set only by CalculateFontStyle, and
        /// item types that do not set it keep the previous brush.
        /// </summary>
        public Brush Color2
        {
            get { return _Color2; }
            set
            {
                _Color2 = value;
                OnPropertyChanged("Color2");
            }
        }

        public String ShaderName
        {
            get { return _ShaderName; }
            // ToolTip is raised as well, so the view re-reads the tooltip whenever the name suffix
            // changes.
            set
            {
                _ShaderName = value;
                OnPropertyChanged("ShaderName");
                OnPropertyChanged("ToolTip");
            }
        }

        /// <summary>
        /// Returns null rather than an empty string, both with no node and with an empty node
        /// tooltip.
        /// </summary>
        public String ToolTip
        {
            get
            {
                if (Node == null)
                {
                    return null;
                }
                if (((ShaderNode)Node).ToolTip == "")
                {
                    return null;
                }
                return ((ShaderNode)Node).ToolTip;
            }
        }

        #region Function
        /// <summary>
        /// Forwards the expand state to the shader manager by the item's ID instead of storing it
        /// here.
        /// </summary>
        protected override void ChangeExpand(Boolean Value)
        {
            Engine.Instance.WShaderMgr.ChangeExpand(ID, Value);
        }

        protected override void ChangeName(String Value)
        {
            Engine.Instance.WShaderMgr.ChangeItemName(ID, Value);
        }

        /// <summary>
        /// Does nothing when Node is not a ShaderNode. Properties that a branch does not set, such
        /// as FontWeight outside eDefinition, keep the values they had before.
        /// </summary>
        protected override void CalculateFontStyle()
        {
            var ShaderNode = Node as ShaderNode;

            if (ShaderNode != null)
            {
                switch (ShaderNode.Type)
                {
                    // For a definition, bold white text is applied only while the row is not
                    // selected, and Color2 is always set.
                    case WEListItemType.eDefinition:
                        this.ShaderName = "";
                        if (!IsSelected)
                        {
                            this.FontColor = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                            this.FontWeight = FontWeights.Bold;
                        }
                        this.Color2 = new SolidColorBrush(Color.FromRgb(0xFA, 0xC8, 0x96));
                        break;
                    // Properties clear the suffix and switch between two font colors by selection,
                    // leaving Color2 untouched.
                    case WEListItemType.eProperty:
                        this.ShaderName = "";
                        if (!IsSelected)
                            this.FontColor = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                        else
                            this.FontColor = new SolidColorBrush(Color.FromRgb(100, 100, 100));
                        break;
                    case WEListItemType.eInstance:
                        // For example, a Shader of "Glass" gives a ShaderName of " : Glass"; a
                        // null or empty Shader gives an empty suffix.
                        if (!String.IsNullOrEmpty(ShaderNode.Shader))
                            this.ShaderName = String.Format(" : {0}", ShaderNode.Shader);
                        else
                            this.ShaderName = "";
                        if (ShaderNode.mVisible)
                        {
                            // IsOpen is tested before CanRemove, so an open node gets the first
                            // color even when it can also be removed.
                            if (ShaderNode.IsOpen)
                            {
                                this.FontColor = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                            }
                            else if (ShaderNode.CanRemove)
                            {
                                this.FontColor = new SolidColorBrush(Color.FromRgb(210, 150, 150));
                            }
                            else
                            {
                                if (!IsSelected)
                                    this.FontColor = new SolidColorBrush(Color.FromRgb(217, 217, 217));
                                else
                                    this.FontColor = new SolidColorBrush(Color.FromRgb(217, 217, 217));
                            }
                            this.Color2 = new SolidColorBrush(Color.FromRgb(150, 200, 250));
                        }
                        else
                        {
                            // A hidden instance is drawn with a darker font color when unselected,
                            // a lighter one when selected, and a grey Color2.
                            if (!IsSelected)
                                this.FontColor = new SolidColorBrush(Color.FromRgb(38, 38, 38));
                            else
                                this.FontColor = new SolidColorBrush(Color.FromRgb(100, 100, 100));
                            this.Color2 = new SolidColorBrush(Color.FromRgb(150, 150, 150));
                        }
                        break;
                    // Textures only get a font color; ShaderName and Color2 are left as they were.
                    case WEListItemType.eTexture:
                        this.FontColor = new SolidColorBrush( Color.FromRgb(150, 210, 150) );
                        break;
                    default:
                        break;
                }
            }
        }

        public override void Initialize(Object Args)
        {
            base.Initialize(Args);
        }

        /// <summary>
        /// Lets callers raise the base class's parameterless change notification from outside.
        /// </summary>
        public void ForcePropertyChanged()
        {
            OnPropertyChanged();
        }

        /// <summary>
        /// Copies twelve values from another item into this node's fields, bypassing the setters,
        /// so neither the _IsInit guard nor any ChangeValue call takes part. If Item has no node,
        /// its getters yield false and 0, and those values are copied.
        /// </summary>
        public void CopyMaterialParameterFrom(ShaderItem Item)
        {
            ((ShaderNode)Node).mVisible = Item.Visible;
            ((ShaderNode)Node).mVisibleState = Item.VisibleState;
            ((ShaderNode)Node).mReceiveShadows = Item.ReceiveShadows;
            ((ShaderNode)Node).mReceiveShadowsState = Item.ReceiveShadowsState;
            ((ShaderNode)Node).mCastShadows = Item.CastShadows;
            ((ShaderNode)Node).mCastShadowsState = Item.CastShadowsState;
            ((ShaderNode)Node).mMaterialSmoothness = Item.MaterialSmoothness;
            ((ShaderNode)Node).mMaterialSmoothnessMax = Item.MaterialSmoothnessMax;
            ((ShaderNode)Node).mMaterialSmoothnessMin = Item.MaterialSmoothnessMin;
            ((ShaderNode)Node).mMaterialBevelMin = Item.MaterialBevelMin;
            ((ShaderNode)Node).mMaterialBevelMax = Item.MaterialBevelMax;
            ((ShaderNode)Node).mMaterialBevel = Item.MaterialBevel;
            // A single parameterless notification is raised after all fields are written, rather
            // than one per property.
            OnPropertyChanged();
        }
        #endregion
    }
}
