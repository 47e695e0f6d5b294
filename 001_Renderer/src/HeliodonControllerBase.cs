// Standard classes
using System;
using System.Runtime.InteropServices;

namespace Renderer
{
	///////////////////////////////////////////////////////////////////////
	///
	/// class HeliodonControllerBase
	/// 
	///////////////////////////////////////////////////////////////////////
	public abstract class HeliodonControllerBase
	{
		/// <summary>
		/// Single backing field behind both the protected data and the public Data property, so
		/// either path reads and writes the same object.
		/// </summary>
		private HeliodonData m_data;
		protected HeliodonData data
		{
			get
			{
				return (m_data);
			}
			set
			{
				m_data = value;
			}
		}

		public virtual HeliodonData Data
		{
			get
			{
				return (m_data);
			}
			set
			{
				m_data = value;
			}
		}
		
		/// <summary>
		/// Raw pointer stored exactly as given; this class never allocates, copies or frees what it
		/// points to.
		/// </summary>
		public unsafe XCHeliodonData *DataBase
		{
			get
			{
				return (m_privHeliodonData);
			}
			set
			{
				m_privHeliodonData = value;
			}
		}

		public unsafe WCHeliodonInspector *Inspector
		{
			get
			{
				return (m_privController1);
			}
			set
			{
				m_privController1 = value;
			}
		}

		private unsafe XCHeliodonData *m_privHeliodonData;
		private unsafe WCHeliodonInspector *m_privController1;

		/// <summary>
		/// Assigns through the virtual Data property, so a subclass override of the setter takes
		/// part in initialization.
		/// </summary>
		public virtual unsafe void InitInspector(WCHeliodonInspector *Inspector, HeliodonData Data)
		{
			m_privController1 = Inspector;
			this.Data = Data;
		}

		public abstract unsafe void ToManaged(XCHeliodonData *Source);
		/// <summary>
		/// U1 makes the bool a one-byte value when it crosses to native code.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(HeliodonData.WEHeliodonAction Action);
	}
}
