// Stands in for the render engine's native dialogs and inspectors (WC*Dialog, WC*Inspector) and the native
// bases that the containers cast them to (XC*Dialog, XC*SubInspector, ...). Each is an XCDialog: its data
// and the applying of validated changes; they share that one layout, so the casts hold.
using System.Runtime.InteropServices;

namespace Renderer
{
	[StructLayout(LayoutKind.Sequential)]
	public struct WCAltitudeShaderInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCAnimatedObjectInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCAnimationInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCAnimationParameterDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCBackForegroundDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCBillboardObjectInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCBillboardTextureMappingInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCCloudDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCCreateObjectDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCCreateShaderDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCDefaultShaderInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCDiffusFresnelShaderInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCDoschFresnelShaderInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCDoschShaderInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCExpertShaderInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCFilterDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCFogDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCFresnelWaterShaderInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCGlazingShaderInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCGranulatedGlassShaderInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCGrassFallOffPickingDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCGrassShaderInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCGroundDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCHeliodonAnimationDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCHeliodonInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCInsertionDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCInsertionInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCKeyServerDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCLaserDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCLightCoordinatesDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCLightInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCLocationDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCMatteShadowShaderInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCMaxwellShaderInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCModelInfoDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCMultiTextureShaderInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCNeonGlassShaderInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCNeonLightShaderInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCObjectsInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCPanoramaV2Inspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCParallelInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCPerspectiveInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCPlantObjectInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCRALColorDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCReaffectMaterialDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCRenderParamDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCShaderListInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCStandardOrLightObjectInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCTMDimensionDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCTestDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCToneSettingsDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCTransparentFresnelShaderInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCVRObjectInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCViewCoordinateDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct WCWangTilesShaderInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct XCFilterDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct XCFogDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct XCGroundDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct XCInsertionBaseDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct XCKeyServerDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct XCLaserDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct XCLayerInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct XCLightCoordinatesDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct XCLocationDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct XCModelInfoDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct XCObjectSubInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct XCRenderParamDialog { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct XCShaderSubInspector { public XCDialog Base; }

	[StructLayout(LayoutKind.Sequential)]
	public struct XCViewCoordinatesDialog { public XCDialog Base; }
}
