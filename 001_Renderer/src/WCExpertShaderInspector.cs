/*
 * Pairs an expert shader's managed data with raw pointers to its native data and native inspector.
 * The abstract base stores the inspector and data in InitInspector and leaves ToManaged, which
 * reads from a native source, and ValidateChange to subclasses. WCExpertShaderContainer also
 * builds an inner WCShaderContainer on each InitInspector call and hands it the same inspector
 * address and data object.
 */
using System;
using System.Runtime.InteropServices;

namespace Renderer
{
	public abstract class ExpertShaderEditorBase
	{
		private ExpertShaderData shaderData;
		/// <summary>
		/// data and Data both read and write shaderData, so a subclass that overrides Data still
		/// reaches the same field through data.
		/// </summary>
		protected ExpertShaderData data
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
		public virtual ExpertShaderData Data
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
		
		private unsafe XCExpertShaderData* dataBase;
		public unsafe XCExpertShaderData* DataBase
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
		
		private unsafe WCExpertShaderInspector* inspector;
		public unsafe WCExpertShaderInspector* Inspector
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
		
		public virtual unsafe void InitInspector(WCExpertShaderInspector *Inspector, ExpertShaderData Data) 
		{
			this.Inspector = Inspector;
			this.Data = Data;
		}

		public abstract unsafe void ToManaged(XCExpertShaderData *Source);
		
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(ShaderData.WEShaderAction Action);
	}
	
	public partial class WCExpertShaderContainer : ExpertShaderEditorBase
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
		
		public override ExpertShaderData Data
		{
			get
			{
				return data;
			}
		}
		public override unsafe void InitInspector(WCExpertShaderInspector *Inspector, ExpertShaderData Data)
		{
			this.Inspector = Inspector;
			this.Data = Data;
			
			shaderContainer = new WCShaderContainer();
			((ShaderInspectorBase)ShaderContainer).InitInspector((XCShaderSubInspector *)Inspector, Data);
		}
	}
}
