/*
 * Altitude shader inspector that forwards its setup to a WCShaderContainer built on the same
 * native inspector and data.
 */
using System.Windows.Media.Media3D;

namespace Renderer
{
	public partial class WCAltitudeShaderContainer : AltitudeShaderBase
	{
		private WCShaderContainer shaderContainer;

		private unsafe WCShaderContainer ShaderContainer
		{
			get
			{
				return this.shaderContainer;
			}
			set
			{
				this.shaderContainer = value;
			}
		}

		public override AltitudeShaderData Data
		{
			get
			{
				return base.data;
			}
		}

		/// <summary>
		/// Stores the inspector and data, then creates a new WCShaderContainer and passes it the
		/// same inspector address as XCShaderSubInspector*; each call replaces the previous
		/// container.
		/// </summary>
		public override unsafe void InitInspector(WCAltitudeShaderInspector* Inspector, AltitudeShaderData Data)
		{
			this.Inspector = Inspector;
			this.Data = Data;
			WCShaderContainer wcshaderContainer = new WCShaderContainer();
			this.shaderContainer = wcshaderContainer;
			((ShaderInspectorBase)wcshaderContainer).InitInspector((XCShaderSubInspector*)((void*)Inspector), Data);
		}
	}
}
