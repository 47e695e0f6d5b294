/*
 * Abstract base that links a DefaultShaderData to native XCDefaultShaderData and
 * WCDefaultShaderInspector pointers. Subclasses implement ToManaged to load from a native source
 * and ValidateChange to rule on a ShaderData.WEShaderAction, the same action type the altitude
 * shader base uses.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Media.Media3D;

namespace Renderer
{
	public abstract class DefaultShaderBase
	{
		private DefaultShaderData storedData;

		private unsafe XCDefaultShaderData* dataBase;

		private unsafe WCDefaultShaderInspector* inspector;

		protected DefaultShaderData data
		{
			get
			{
				return this.storedData;
			}
			set
			{
				this.storedData = value;
			}
		}

		public virtual DefaultShaderData Data
		{
			get
			{
				return this.storedData;
			}
			set
			{
				this.storedData = value;
			}
		}

		public unsafe XCDefaultShaderData* DataBase
		{
			get
			{
				return this.dataBase;
			}
			set
			{
				this.dataBase = value;
			}
		}

		public unsafe WCDefaultShaderInspector* Inspector
		{
			get
			{
				return this.inspector;
			}
			set
			{
				this.inspector = value;
			}
		}

		public virtual unsafe void InitInspector(WCDefaultShaderInspector* Inspector, DefaultShaderData Data)
		{
			this.inspector = Inspector;
			// The inspector is stored before Data is set, and DataBase is left unchanged.
			this.Data = Data;
		}

		public abstract unsafe void ToManaged(XCDefaultShaderData* Source);

		/// <summary>
		/// Crosses to native code as a single byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(ShaderData.WEShaderAction Action);
	}
}
