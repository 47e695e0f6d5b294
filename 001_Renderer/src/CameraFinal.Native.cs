using System.IO;
using System.Runtime.InteropServices;

namespace Renderer
{
	/// <summary>
	/// The final rendering of the current view: what it makes, its start, its end.
	/// </summary>
	public partial class CameraFinal
	{
		/// <summary>
		/// What the final rendering of the current view makes: a movie for an animation, a VR object,
		/// a panorama, else an image.
		/// </summary>
		public WEViewRenderType GetViewRenderType()
		{
			switch (XCScene.CurrentKind)
			{
				case WEInspectorKind.kWEInspectorAnimation: return WEViewRenderType.WE_ViewRenderMovie;
				case WEInspectorKind.kWEInspectorObjectVR: return WEViewRenderType.WE_ViewRenderVR;
				case WEInspectorKind.kWEInspectorPanorama: return WEViewRenderType.WE_ViewRenderPanorama;
				default: return WEViewRenderType.WE_ViewRenderFlat;
			}
		}

		/// <summary>
		/// Renders the current view into FilePath, at the size given to Init. A temporary file
		/// (IsTemporary) is not where the user renders: the folder of the last rendering stays.
		/// </summary>
		public unsafe void Start(string FilePath, [MarshalAs(UnmanagedType.U1)] bool IsTemporary)
		{
			if (!IsTemporary)
			{
				XCScene.LastRenderFolder = Path.GetDirectoryName(FilePath);
			}
			this.Final->Render(FilePath);
		}

		public unsafe void Stop()
		{
			this.Final->Running = false;
		}

		/// <summary>
		/// Gives the renderer its time: whether it is idle (its rendering done or stopped).
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IdleRenderer()
		{
			return this.Final == null || !this.Final->Running;
		}
	}
}
