namespace Renderer
{
	/// <summary>
	/// The sub-part of the interface that an engine message is about: a camera mode, the render
	/// crop, the edit path mode, or the sub-inspector that the shaders or objects inspector shows.
	/// </summary>
	public enum WEUISubMessage
	{
		// Camera modes
		ePanCameraMode,
		eRotateCameraMode,
		eZoomCameraMode,
		kEditPathMode,
		nMSG_UIUpdateRenderCropReset,

		// Shaders inspector
		DefaultShaderInspectorIndex,
		DoschShaderInspectorIndex,
		DoschFresnelShaderInspectorIndex,
		DiffusFresnelShaderInspectorIndex,
		TransparentFresnelShaderInspectorIndex,
		ExpertShaderInspectorIndex,
		FresnelWaterShaderInspectorIndex,
		FresnelGlazingShaderInspectorIndex,
		GranulatedGlassShaderInspectorIndex,
		NeonGlassShaderInspectorIndex,
		NeonLightShaderInspectorIndex,
		MultiTextureShaderInspectorIndex,
		WangTilesShaderInspectorIndex,
		MaxwellShaderInspectorIndex,
		MatteShadowShaderInspectorIndex,
		BillboardTextureMappingInspectorIndex,
		TextureMappingInspectorIndex,
		UISUBMESSAGE_INSPECTORSHADERS_REFLEXION,
		UISUBMESSAGE_INSPECTORSHADERS_TRANSPARENCY,
		UISUBMESSAGE_INSPECTORSHADERS_GLOW,
		UISUBMESSAGE_INSPECTORSHADERS_FUR,
		UISUBMESSAGE_INSPECTORSHADERS_MARBLE,
		UISUBMESSAGE_INSPECTORSHADERS_STAMP,
		UISUBMESSAGE_INSPECTORSHADERS_GRANULO,
		UISUBMESSAGE_INSPECTORSHADERS_DISPLACEMENT,
		UISUBMESSAGE_INSPECTORSHADERS_PARTICLE,
		UISUBMESSAGE_INSPECTORSHADERS_CLOUD,
		UISUBMESSAGE_INSPECTORSHADERS_WATER,
		UISUBMESSAGE_INSPECTORSHADERS_STACKED,
		UISUBMESSAGE_INSPECTORSHADERS_WEBPAGE,
		UISUBMESSAGE_INSPECTORSHADERS_EMBOSS,
		UISUBMESSAGE_INSPECTORSHADERS_LIGHTAREA,
		UISUBMESSAGE_INSPECTORSHADERS_DOMEILLUMINATION,

		// Objects inspector
		Layer,
		InspectorStandardOrLight,
		InspectorPlant,
		InspectorBillboard,
		InspectorAnimatedObject
	}
}
