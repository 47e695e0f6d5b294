// Standard classes
using System;
using System.Runtime.InteropServices;

namespace Renderer
{
	///////////////////////////////////////////////////////////////////////
	///
	/// class LayerControllerBase
	/// 
	///////////////////////////////////////////////////////////////////////
	public abstract class LayerControllerBase
	{
		/// <summary>
		/// Backing store shared by data and Data, so both always see the same LayerData.
		/// </summary>
		private LayerData m_data;
		protected LayerData data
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

		public virtual LayerData Data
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

		public unsafe XCLayerData *DataBase
		{
			get
			{
				return (m_privLayerData);
			}
			set
			{
				m_privLayerData = value;
			}
		}

		public unsafe XCLayerInspector *Inspector
		{
			get
			{
				return (m_privInspector);
			}
			set
			{
				m_privInspector = value;
			}
		}

		private unsafe XCLayerData *m_privLayerData;
		private unsafe XCLayerInspector *m_privInspector;

		/// <summary>
		/// Stores the inspector and assigns Data through its virtual setter. DataBase is left
		/// untouched and stays null until it is assigned separately.
		/// </summary>
		public virtual unsafe void InitInspector(XCLayerInspector *Inspector, LayerData Data)
		{
			m_privInspector = Inspector;
			this.Data = Data;
		}

		public abstract unsafe void ToManaged(XCLayerData *Source);
		/// <summary>
		/// The bool return is marshalled as one byte for native callers.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(LayerData.WELayerAction Action);
	}
}
