namespace Renderer
{
	/// <summary>
	/// What the final rendering of the current view makes (CameraFinal.GetViewRenderType): an image
	/// (perspective, parallel view), a movie (animation), a VR object or a panorama.
	/// </summary>
	public enum WEViewRenderType
	{
		WE_ViewRenderFlat,
		WE_ViewRenderMovie,
		WE_ViewRenderVR,
		WE_ViewRenderPanorama
	}
}
