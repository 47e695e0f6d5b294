namespace Renderer
{
	/// <summary>
	/// The inspector that the main window shows (Engine.UpdateInspector), in the order of the
	/// engine's XCInspector.EInspectorKind.
	/// </summary>
	public enum WEInspectorKind
	{
		kWEInspectorNo,
		kWEInspectorPerspective,
		kWEInspectorOrtho,
		kWEInspectorPanorama,
		kWEInspectorAnimation,
		kWEInspectorObjectVR,
		kWEInspectorShader,
		kWEInspectorLight,
		kWEInspectorHeliodon,
		kWEInspectorObject,
		kWEInspectorTimeLine,
		kWEInspectorCameraPresets,
		kWEInspectorSceneInformation,
		kWEInspectorLightPresets,
		kWEInspectorMaterialPresets
	}
}
