/*
 * Abstract base that ties a managed AltitudeShaderData to a native XCAltitudeShaderData pointer
 * and a native WCAltitudeShaderInspector pointer. InitInspector records the inspector and the
 * data, and subclasses implement ToManaged to read a native source and ValidateChange to accept or
 * refuse a ShaderData.WEShaderAction.
 */
using System;
using System.Runtime.InteropServices;

namespace Renderer
{
	public abstract class AltitudeShaderBase
	{
		/// <summary>
		/// Backing field shared by the protected data property and the public Data property, so a
		/// write through either one shows in both; it is null until first assigned.
		/// </summary>
		private AltitudeShaderData storedData;

		private unsafe XCAltitudeShaderData* dataBase;

		private unsafe WCAltitudeShaderInspector* inspector;

		protected AltitudeShaderData data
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

		public virtual AltitudeShaderData Data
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

		public unsafe XCAltitudeShaderData* DataBase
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

		public unsafe WCAltitudeShaderInspector* Inspector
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

		public virtual unsafe void InitInspector(WCAltitudeShaderInspector* Inspector, AltitudeShaderData Data)
		{
			this.inspector = Inspector;
			// Goes through the virtual Data property rather than the field, and leaves DataBase
			// unchanged.
			this.Data = Data;
		}

		public abstract unsafe void ToManaged(XCAltitudeShaderData* Source);

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(ShaderData.WEShaderAction Action);
	}
}
