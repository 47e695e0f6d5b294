/*
 * Abstract base for a Dosch-Fresnel shader that pairs a managed DoschFresnelShaderData with
 * unmanaged pointers to a native data block and an inspector. InitInspector stores both, and
 * subclasses supply ToManaged and ValidateChange.
 */
using System;
using System.Windows.Forms;
namespace Renderer
{
	public abstract class DoschFresnelShaderBase
	{
	// Attribute
		private DoschFresnelShaderData mData;

		public unsafe XCDoschFresnelShaderData* DataBase { get; set; }
		public unsafe WCDoschFresnelShaderInspector* Inspector { get; set; }

	// Constructor
		public DoschFresnelShaderBase() {}

	// Getter/Setter
		protected DoschFresnelShaderData data
		{
			get { return mData; }
			set { mData = value; }
		}

		/// <summary>
		/// Reads and writes the same mData as the protected data property, so an assignment through
		/// either one is seen by the other.
		/// </summary>
		public virtual DoschFresnelShaderData Data
		{
			get { return mData; }
			set { mData = value; }
		}

	// Methods
		public virtual unsafe void InitInspector(WCDoschFresnelShaderInspector* Inspector, DoschFresnelShaderData Data)
		{
			this.Inspector = Inspector;
			this.Data = Data;
		}

		public abstract unsafe void ToManaged(XCDoschFresnelShaderData* Source);
		public abstract bool ValidateChange(ShaderData.WEShaderAction Action);
	}
}
