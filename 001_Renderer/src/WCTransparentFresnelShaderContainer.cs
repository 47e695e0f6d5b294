using System;
namespace Renderer
{
	/// <summary>
	/// Base for the transparent Fresnel shader. It stores one managed settings object, an unmanaged
	/// source pointer and an inspector pointer.
	/// </summary>
	public abstract class TransparentFresnelShaderBase
	{
	// Attribute
		private TransparentFresnelShaderData mData;

		public unsafe XCTransparentFresnelShaderData* DataBase { get; set; }
		public unsafe WCTransparentFresnelShaderInspector* Inspector { get; set; }

	// Getter/Setter
		protected TransparentFresnelShaderData data
		{
			get { return mData; }
			set { mData = value; }
		}

		public virtual TransparentFresnelShaderData Data
		{
			get { return mData; }
			set { mData = value; }
		}

	// Methods
		public virtual unsafe void InitInspector(WCTransparentFresnelShaderInspector* Inspector, TransparentFresnelShaderData Data)
		{
			this.Inspector = Inspector;
			this.Data = Data;
		}

		public abstract unsafe void ToManaged(XCTransparentFresnelShaderData* Source);
		public abstract bool ValidateChange(ShaderData.WEShaderAction Action);
	}

	/// <summary>
	/// Links the transparent Fresnel settings to the shared WCShaderContainer inspector logic.
	/// </summary>
	public partial class WCTransparentFresnelShaderContainer : TransparentFresnelShaderBase
	{
	// Attribute
		private WCShaderContainer ShaderContainer { get; set; }

	// Getter/Setter
		public override TransparentFresnelShaderData Data
		{
			get { return data; }
		}

	// Methods
		public override unsafe void InitInspector(WCTransparentFresnelShaderInspector* Inspector, TransparentFresnelShaderData Data)
		{
			this.Inspector = Inspector;
			this.Data = Data;
			ShaderContainer = new WCShaderContainer();
			((ShaderInspectorBase)ShaderContainer).InitInspector((XCShaderSubInspector*)Inspector, Data);
		}
	}
}
