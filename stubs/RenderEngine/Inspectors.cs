// Stands in for the native dialogs and inspectors of the render engine that carry more than the
// common XCDialog part: the inspector base with its kinds, the material reassignment dialog with its
// selection modes, the preferences with their unit manager, and the view inspector of Melravan.Alhena.
using System.Runtime.InteropServices;

namespace Renderer
{
	[StructLayout(LayoutKind.Sequential)]
	public struct XCInspector
	{
		/// <summary>
		/// The kinds of the main inspector, in the order of Renderer.WEInspectorKind.
		/// </summary>
		public enum EInspectorKind
		{
			kInspectorNo,
			kInspectorPerspective,
			kInspectorOrtho,
			kInspectorPanorama,
			kInspectorAnimation,
			kInspectorObjectVR,
			kInspectorShader,
			kInspectorLight,
			kInspectorHeliodon,
			kInspectorObject,
			kInspectorTimeLine,
			kInspectorCameraPresets,
			kInspectorSceneInformation,
			kInspectorLightPresets,
			kInspectorMaterialPresets
		}

		public XCDialog Base;
	}

	/// <summary>
	/// Holds an XCReaffectMaterialData.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCReaffectMaterialDialog
	{
		/// <summary>
		/// The same values as ReaffectMaterialData.WESelectionMode.
		/// </summary>
		public enum ESelectionMode
		{
			eTriangle,
			ePlane,
			eAllParallelPlane,
			eObject,
			ePolygonsWithSameMaterial,
			eBorderingPolygons
		}

		public XCDialog Base;
	}

	/// <summary>
	/// The preferences of the application: an XCPreferencesData, and the unit manager that the
	/// WCUnitManager objects read and set.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCPreferences4
	{
		public XCDialog Base;
		public av_UnitManager UnitManager;
	}
}

namespace Melravan.Alhena
{
	[StructLayout(LayoutKind.Sequential)]
	public struct XCViewInspector { public Renderer.XCDialog Base; }
}
