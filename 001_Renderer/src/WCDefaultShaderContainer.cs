/*
 * Default-shader container: InitInspector records the inspector pointer and data through the base
 * properties, then creates a WCShaderContainer and passes it the same pointer, recast as
 * XCShaderSubInspector*, with that data.
 */
using System;
using System.Windows.Forms;
namespace Renderer
{
	public partial class WCDefaultShaderContainer : DefaultShaderBase
	{
	// Attribute
		private WCShaderContainer ShaderContainer { get; set; }

	// Constructor
		public WCDefaultShaderContainer() {}

	// Getter/Setter
		public override DefaultShaderData Data
		{
			get { return data; }
		}

	// Methods
		public override unsafe void InitInspector(WCDefaultShaderInspector* Inspector, DefaultShaderData Data)
		{
			this.Inspector = Inspector;
			this.Data = Data;
			ShaderContainer = new WCShaderContainer();
			((ShaderInspectorBase)ShaderContainer).InitInspector((XCShaderSubInspector*)Inspector, Data);
		}
	}
}
