/*
 * Diffuse-Fresnel container that, in InitInspector, stores the pointer and data, then builds a
 * WCShaderContainer initialised with the same pointer recast as XCShaderSubInspector*.
 */
using System;
using System.Windows.Forms;
using Renderer;
namespace Renderer
{
	public partial class WCDiffusFresnelShaderContainer : DiffusFresnelShaderBase
	{
	// Attribute
		private WCShaderContainer ShaderContainer { get; set; }

	// Constructor
		public WCDiffusFresnelShaderContainer() {}

	// Getter/Setter
		public override DiffusFresnelShaderData Data
		{
			// Only get is overridden, so the assignment in InitInspector still goes through the
			// base setter.
			get { return data; }
		}

	// Methods
		public override unsafe void InitInspector(WCDiffusFresnelShaderInspector* Inspector, DiffusFresnelShaderData Data)
		{
			this.Inspector = Inspector;
			this.Data = Data;
			ShaderContainer = new WCShaderContainer ();
			((ShaderInspectorBase)ShaderContainer).InitInspector((XCShaderSubInspector*)Inspector, Data);
		}
	}
}
