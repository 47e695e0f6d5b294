namespace Renderer
{
	/// <summary>
	/// The help topics that the interface opens (AppManager.LaunchHelp), one per window, dialog or
	/// inspector that has a help button, under the names the interface gives them.
	/// </summary>
	public enum WHelpType
	{
		BK_GRADIENT,
		CATALOG_GENERAL,
		CreateShaderDialog,
		DIALOG_FOG,
		DIALOG_HELIODON,
		Final_Render_Cylindrical,
		Final_Render_Image,
		Final_Render_Movie,
		Final_Render_Panoramic,
		Final_Render_Sphere,
		Final_Render_VR,
		HELPTOPIC_REFERENCE_FILE_DIALOG,
		HELPTYPE_INSP_CLOUDS,
		HELPTYPE_INSP_GROUND,
		HELPTYPE_INSP_INSERTIONS,
		HELPTYPE_INSP_LOCATIONS,
		HELP_SDK_NODE_TYPE_LIGHT,
		IDH_EXPANDED_TIMELINE,
		IDH_NAVIGATOR,
		Idd_HelpExportObject,
		PathTracing,
		WE_HELPTYPE_VR,
		WE_HELP_INTERFACE_SCENE_INFORMATION,
		WE_HELP_LCS_Shader,
		WE_HELP_NEW_MANUAL,
		WHELPTYPE_Assets_Relocate,
		WHELPTYPE_Shaders_Displacement,
		WHELPTYPE_Shaders_Emboss,
		WHELPTYPE_Shaders_Fur,
		WHELPTYPE_Shaders_Glow,
		WHELPTYPE_Shaders_Reflexion,
		WHELPTYPE_Shaders_Transparency,
		WHELPTYPE_Shaders_Webpages,
		WHELPTYPE_WEBSITE,
		WHELPTYPE_World_Clouds,
		WHELPTYPE_World_DomeIllumination,
		WHELPTYPE_World_Granulo,
		WHELPTYPE_World_LightTexture,
		WHELPTYPE_World_Marble,
		WHELPTYPE_World_Particle,
		WHELPTYPE_World_StackedTexture,
		WHELPTYPE_World_Stamp,
		WHELPTYPE_World_Water,
		WHELP_INSPECTOR_ANIMATIONPARAMETER,
		WHELP_INSPECTOR_MATERIAL_REAFFECT_MATERIAL,
		WHELP_INSPECTOR_TEXTURE_DIMENSION,
		WHelpIndex_PreferencesWindow,
		WHelpTypeObjectDropSettings,
		eDialogAnimation,
		eDialogBatch,
		eDialogPanoramik,
		eDialogRender,
		eLabelPreviewBar,
		ePanoramaInspector,
		ePostcard,
		ePrint,
		eQTVR,
		htUI_Back_Image,
		kMainWindowEnvironementToneSettingsHelp,
		kMainWindowObjectAnimationInspectorHelp,
		kParallelView,
		InspectorLightCoordinates,
		InspectorViewCoordinates
	}

	/// <summary>
	/// The help topics that the coordinate dialogs name by their tag.
	/// </summary>
	public static class Tags
	{
		public const int InfoInspectorLights = (int)WHelpType.InspectorLightCoordinates;
		public const int InfoInspectorViewCoordinates = (int)WHelpType.InspectorViewCoordinates;
	}
}
