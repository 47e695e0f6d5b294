/*
 * Links a Fresnel water shader's managed data with unmanaged pointers to its native data and
 * native inspector. The abstract base records the inspector and data in InitInspector, and
 * subclasses supply ToManaged and ValidateChange. WCFresnelWaterShaderContainer also initializes
 * an inner WCShaderContainer with that same inspector and data.
 */
using System;
using System.Runtime.InteropServices;

namespace Renderer
{
	public abstract class FresnelWaterShaderEditorBase
	{
		private FresnelWaterShaderData shaderData;
		protected FresnelWaterShaderData data
		{
			get
			{
				return shaderData;
			}
			set
			{
				shaderData = value;
			}
		}
		public virtual FresnelWaterShaderData Data
		{
			get
			{
				return shaderData;
			}
			set
			{
				shaderData = value;
			}
		}
		
		private unsafe XCFresnelWaterShaderData* dataBase;
		public unsafe XCFresnelWaterShaderData* DataBase
		{
			get
			{
				return dataBase;
			}
			set
			{
				dataBase = value;
			}
		}
		
		private unsafe WCFresnelWaterShaderInspector* inspector;
		public unsafe WCFresnelWaterShaderInspector* Inspector
		{
			get
			{
				return inspector;
			}
			set
			{
				inspector = value;
			}
		}
		
		public virtual unsafe void InitInspector(WCFresnelWaterShaderInspector *Inspector, FresnelWaterShaderData Data) 
		{
			this.Inspector = Inspector;
			this.Data = Data;
		}

		public abstract unsafe void ToManaged(XCFresnelWaterShaderData *Source);
		
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(ShaderData.WEShaderAction Action);
	}
	
	public partial class WCFresnelWaterShaderContainer : FresnelWaterShaderEditorBase
	{
		private WCShaderContainer shaderContainer;
		private WCShaderContainer ShaderContainer
		{
			get
			{
				return shaderContainer;
			}
			set
			{
				shaderContainer = value;
			}
		}
		
		/// <summary>
		/// Only the getter is overridden, so an assignment such as this.Data = Data in
		/// InitInspector still runs the inherited setter, which fills the shared field that data
		/// returns.
		/// </summary>
		public override FresnelWaterShaderData Data
		{
			get
			{
				return data;
			}
		}
		public override unsafe void InitInspector(WCFresnelWaterShaderInspector *Inspector, FresnelWaterShaderData Data) 
		{
			this.Inspector = Inspector;
			this.Data = Data;
			
			// Each call replaces shaderContainer with a new container. The inspector pointer is
			// reinterpreted as XCShaderSubInspector*, which is the same address under another
			// pointer type.
			shaderContainer = new WCShaderContainer();
			((ShaderInspectorBase)ShaderContainer).InitInspector((XCShaderSubInspector *)Inspector, Data);
		}
	}
}
