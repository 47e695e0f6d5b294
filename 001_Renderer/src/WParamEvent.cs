namespace Renderer
{
	/// <summary>
	/// Named by the interface's aliases (using WParamEvent = Renderer.WParamEvent), which nothing
	/// uses; no member is read.
	/// </summary>
	public class WParamEvent
	{
	}

	/// <summary>
	/// Named by the interface's aliases (using WRightClickParam = Renderer.WRightClickParam), which
	/// nothing uses; no member is read.
	/// </summary>
	public class WRightClickParam
	{
	}
}
