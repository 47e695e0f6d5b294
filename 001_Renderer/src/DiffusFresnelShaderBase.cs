/*
 * Abstract base for a diffuse-Fresnel shader that pairs a managed DiffusFresnelShaderData with
 * unmanaged pointers to a native data block and an inspector. InitInspector stores both, and
 * subclasses supply ToManaged and ValidateChange.
 */
using System;
using System.Windows.Forms;
namespace Renderer
{
	public abstract class DiffusFresnelShaderBase
	{
	// Attribute
		private DiffusFresnelShaderData mData;

		public unsafe XCDiffusFresnelShaderData* DataBase { get; set; }
		public unsafe WCDiffusFresnelShaderInspector* Inspector { get; set; }

	// Constructor
		public DiffusFresnelShaderBase() {}

	// Getter/Setter
		protected DiffusFresnelShaderData data
		{
			get { return mData; }
			set { mData = value; }
		}

		/// <summary>
		/// Reads and writes the same mData as the protected data property, so an assignment through
		/// either one is seen by the other.
		/// </summary>
		public virtual DiffusFresnelShaderData Data
		{
			get { return mData; }
			set { mData = value; }
		}

	// Methods
		public virtual unsafe void InitInspector(WCDiffusFresnelShaderInspector* Inspector, DiffusFresnelShaderData Data)
		{
			this.Inspector = Inspector;
			this.Data = Data;
		}

		public abstract unsafe void ToManaged(XCDiffusFresnelShaderData* Source);
		public abstract bool ValidateChange(ShaderData.WEShaderAction Action);
	}
}
