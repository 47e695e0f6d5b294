namespace Renderer
{
	/// <summary>
	/// The cursors of the preview, which the engine asks for by number (Engine.SetCursor).
	/// </summary>
	public enum WEPreviewCursors
	{
		kNoCursor,
		kHand,
		kZoomInCursor,
		kZoomOutCursor,
		kPanCursor,
		kWalkCursor,
		kXYZCursor,
		kTargetCursor,
		kPositionCursor,
		kCentersOnMouseCursor,
		kGotoSurface,
		kGotoLight,
		kObjectSelect,
		kObjectSelectMove,
		kObjectMove,
		kObjectDuplicate,
		kObjectCreate,
		kLightSelect,
		kLightDuplicate,
		kShaderSelect,
		kShaderMove,
		kShaderDuplicate,
		kTextureMove,
		kTriangleSelect,
		kTrianglePick,
		kRenderWindowCrop,
		Switch
	}
}
