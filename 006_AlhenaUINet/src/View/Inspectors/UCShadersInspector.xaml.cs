/*
 * Hosts the shader editing area of an inspector, which has one slot, CurrentShaderContainer, that
 * shows the editor for the selected shader or texture-mapping kind. A caller passes a
 * WEUISubMessage to SetSubInspector, which maps it to one of seventeen editor controls. On the
 * first request for a kind, the method creates that editor, calls its Initialise and caches it in
 * a field, then places it in the slot. Later requests for the same kind reuse the cached instance.
 * Values outside the mapped set leave the slot as it was.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using WindowsStyle.Controls;
using Alhena.Class;
using Renderer;
using System.Windows.Interop;
using Alhena.View;
using AlhenaUINet.Class;
using Microsoft.Win32;
using AlhenaUINet.View.InspectorsBox;
using WindowsStyle.Class;
using CommandManager = AlhenaUINet.Tools.CommandManager;
using CommandException = AlhenaUINet.Tools.CommandException;
using WarningCodeTranslation = AlhenaUINet.Tools.WarningCodeTranslation;
using Common = AlhenaUINet.Tools.Common;

namespace AlhenaUINet.View.Inspectors
{
    /// <summary>
    /// Logique d'interaction pour UCShadersInspector.xaml
    /// </summary>
    public partial class UCShadersInspector : BaseInspector
    {
        /// <summary>
        /// Holds one cached editor per kind. Each field is null until SetSubInspector first
        /// receives its message, and no code here clears it again, so switching back to a kind
        /// shows the same instance with whatever state it holds.
        /// </summary>
        UCBoxDefaultShader                               _UCBoxDefaultShader;
        UCBoxDiffusFresnelShader                         _UCBoxDiffusFresnelShader;
        UCBoxDoschFresnelShader                          _UCBoxDoschFresnelShader;
        UCBoxDoschShader                                 _UCBoxDoschShader;
        UCBoxExpertShader                                _UCBoxExpertShader;
        UCBoxFresnelWaterShader                          _UCBoxFresnelWaterShader;
        UCBoxFresnelGlazingShader                        _UCBoxFresnelGlazingShader;
        UCBoxGranulatedGlassShader                       _UCBoxGranulatedGlassShader;
        UCBoxMaxwellShader                               _UCBoxMaxwellShader;
        UCBoxMatteShadowShader                           _UCBoxMatteShadowShader;
        UCBoxMultiTextureShader                          _UCBoxMultiTextureShader;
        UCBoxNeonGlassShader                             _UCBoxNeonGlassShader;
        UCBoxNeonLightShader                             _UCBoxNeonLightShader;
        UCBoxBillboardTextureMapping                     _UCBoxBillboardTextureMapping;
        UCBoxTextureMapping                              _UCBoxTextureMapping;
        UCBoxTransparentFresnelShader                    _UCBoxTransparentFresnelShader;
        UCBoxWangTilesShader                             _UCBoxWangTilesShader;

        public UCShadersInspector()
        {
            // Loads the XAML layout. Named elements of the markup are null until this call
            // returns, so it comes before any other setup.
            InitializeComponent();
            // The info box above the editors follows every shader kind.
            UCBoxShaderInfo.Initialise();
        }
        /// <summary>
        /// Swaps the editor in CurrentShaderContainer for the one matching Inspector. The switch
        /// only chooses lToShow, creating it if needed, and the container is changed afterwards in
        /// two guarded steps. Example: the first call with MaxwellShaderInspectorIndex creates and
        /// initialises a UCBoxMaxwellShader and shows it. A second call with the same value skips
        /// creation and shows that same instance again.
        /// </summary>
        public void SetSubInspector( WEUISubMessage Inspector )
        {
            // Stays null for an unmapped message, and that is what keeps the container unchanged
            // in that case.
            NotifierControl lToShow = null;
            
            // The as-cast gives null when the slot is empty or holds something other than a
            // NotifierControl. In either case the clearing step below is skipped, and the new
            // editor simply replaces whatever is there.
            NotifierControl lInspectorCurrentlyIn = CurrentShaderContainer.Content as NotifierControl;
            
            switch( Inspector )
            {
                case WEUISubMessage.DefaultShaderInspectorIndex:
                    // The editor is created only the first time this kind is requested, so kinds
                    // that are never chosen are never built.
                    if( _UCBoxDefaultShader == null )
                    {
                        _UCBoxDefaultShader = new UCBoxDefaultShader();
                        // Initialise runs once, right after construction and before the editor is
                        // first placed in the container. Every case below follows the same order:
                        // create, initialise, cache, show.
                        _UCBoxDefaultShader.Initialise();
                    }                    
                    lToShow = _UCBoxDefaultShader;
                    break;
                case WEUISubMessage.DiffusFresnelShaderInspectorIndex:
                    if( _UCBoxDiffusFresnelShader == null )
                    {
                        _UCBoxDiffusFresnelShader = new UCBoxDiffusFresnelShader();
                        _UCBoxDiffusFresnelShader.Initialise();
                    }
                    lToShow = _UCBoxDiffusFresnelShader;
                    break;
                case WEUISubMessage.DoschFresnelShaderInspectorIndex:
                    if( _UCBoxDoschFresnelShader == null )
                    {
                        _UCBoxDoschFresnelShader = new UCBoxDoschFresnelShader();
                        _UCBoxDoschFresnelShader.Initialise();
                    }
                    lToShow = _UCBoxDoschFresnelShader;
                    break;
                case WEUISubMessage.DoschShaderInspectorIndex:
                    if( _UCBoxDoschShader == null )
                    {
                        _UCBoxDoschShader = new UCBoxDoschShader();
                        _UCBoxDoschShader.Initialise();
                    }
                    lToShow = _UCBoxDoschShader;
                    break;
                case WEUISubMessage.ExpertShaderInspectorIndex:
                    if( _UCBoxExpertShader == null )
                    {
                        _UCBoxExpertShader = new UCBoxExpertShader();
                        _UCBoxExpertShader.Initialise();
                    }
                    lToShow = _UCBoxExpertShader;
                    break;
                case WEUISubMessage.FresnelWaterShaderInspectorIndex:
                    if( _UCBoxFresnelWaterShader == null )
                    {
                        _UCBoxFresnelWaterShader = new UCBoxFresnelWaterShader();
                        _UCBoxFresnelWaterShader.Initialise();
                    }
                    lToShow = _UCBoxFresnelWaterShader;
                    break;
                case WEUISubMessage.FresnelGlazingShaderInspectorIndex:
                    if( _UCBoxFresnelGlazingShader == null )
                    {
                        _UCBoxFresnelGlazingShader = new UCBoxFresnelGlazingShader();
                        _UCBoxFresnelGlazingShader.Initialise();
                    }
                    lToShow = _UCBoxFresnelGlazingShader;
                    break;
                case WEUISubMessage.GranulatedGlassShaderInspectorIndex:
                    if( _UCBoxGranulatedGlassShader == null )
                    {
                        _UCBoxGranulatedGlassShader = new UCBoxGranulatedGlassShader();
                        _UCBoxGranulatedGlassShader.Initialise();
                    }
                    lToShow = _UCBoxGranulatedGlassShader;
                    break;
                case WEUISubMessage.MaxwellShaderInspectorIndex:
                    if( _UCBoxMaxwellShader == null )
                    {
                        _UCBoxMaxwellShader = new UCBoxMaxwellShader();
                        _UCBoxMaxwellShader.Initialise();
                    }
                    lToShow = _UCBoxMaxwellShader;
                    break;
                case WEUISubMessage.MatteShadowShaderInspectorIndex:
                    if( _UCBoxMatteShadowShader == null )
                    {
                        _UCBoxMatteShadowShader = new UCBoxMatteShadowShader();
                        _UCBoxMatteShadowShader.Initialise();
                    }
                    lToShow = _UCBoxMatteShadowShader;
                    break;
                case WEUISubMessage.MultiTextureShaderInspectorIndex:
                    if( _UCBoxMultiTextureShader == null )
                    {
                        _UCBoxMultiTextureShader = new UCBoxMultiTextureShader();
                        _UCBoxMultiTextureShader.Initialise();
                    }
                    lToShow = _UCBoxMultiTextureShader;
                    break;
                case WEUISubMessage.NeonGlassShaderInspectorIndex:
                    if( _UCBoxNeonGlassShader == null )
                    {
                        _UCBoxNeonGlassShader = new UCBoxNeonGlassShader();
                        _UCBoxNeonGlassShader.Initialise();
                    }
                    lToShow = _UCBoxNeonGlassShader;
                    break;
                case WEUISubMessage.NeonLightShaderInspectorIndex:
                    if( _UCBoxNeonLightShader == null )
                    {
                        _UCBoxNeonLightShader = new UCBoxNeonLightShader();
                        _UCBoxNeonLightShader.Initialise();
                    }
                    lToShow = _UCBoxNeonLightShader;
                    break;
                // The texture-mapping editors share this switch and slot with the shader editors,
                // so choosing one replaces any shader editor on screen.
                case WEUISubMessage.TextureMappingInspectorIndex:
                    if( _UCBoxTextureMapping == null )
                    {
                        _UCBoxTextureMapping = new UCBoxTextureMapping();
                        _UCBoxTextureMapping.Initialise();
                    }
                    lToShow = _UCBoxTextureMapping;
                    break;
                case WEUISubMessage.BillboardTextureMappingInspectorIndex:
                    if( _UCBoxBillboardTextureMapping == null )
                    {
                        _UCBoxBillboardTextureMapping = new UCBoxBillboardTextureMapping();
                        _UCBoxBillboardTextureMapping.Initialise();
                    }
                    lToShow = _UCBoxBillboardTextureMapping;
                    break;
                case WEUISubMessage.TransparentFresnelShaderInspectorIndex:
                    if( _UCBoxTransparentFresnelShader == null )
                    {
                        _UCBoxTransparentFresnelShader = new UCBoxTransparentFresnelShader();
                        _UCBoxTransparentFresnelShader.Initialise();
                    }
                    lToShow = _UCBoxTransparentFresnelShader;
                    break;
                case WEUISubMessage.WangTilesShaderInspectorIndex:
                    if( _UCBoxWangTilesShader == null )
                    {
                        _UCBoxWangTilesShader = new UCBoxWangTilesShader();
                        _UCBoxWangTilesShader.Initialise();
                    }
                    lToShow = _UCBoxWangTilesShader;
                    break;
                // Any other WEUISubMessage value does not request a shader editor.
                default:
                    // Clearing the local makes both updates below skip, so an unknown message
                    // leaves the current editor displayed instead of blanking the slot.
                    lInspectorCurrentlyIn = null;
                    break;
            }
            if( lInspectorCurrentlyIn != null )
            {//remove the control only if it's needed.
                // Detaches the current editor before a new one is assigned. When the same editor
                // is requested again, it is removed here and then set back by the next step.
                CurrentShaderContainer.Content = null;
            }
            if( lToShow != null )
            {//Only update when there is a new inspector.
                // The cached instance goes in, so values it held from an earlier display are still
                // there.
                CurrentShaderContainer.Content = lToShow;
            }
        }
    }
}
