/*
 * Holds the colour list and palette list for a colour dialog, together with a static Instance
 * accessor and a UIUpdated event raised through OnUIUpdated. Disposal follows the standard pattern
 * and releases resources only on an explicit Dispose.
 */
namespace Renderer
{
	public partial class RALContainer : System.IDisposable
	{
		#region INSTANCE_MANAGEMENT

		private static RALContainer instance = null;
		/// <summary>
		/// Returns the static field as it stands; the constructor does not assign it, so it stays
		/// null until something else does.
		/// </summary>
		public static RALContainer Instance
		{
			get
			{
				return instance;
			}
		}
		#endregion

		#region ATTRIBUTE
		private unsafe WCRALColorDialog* m_Data;
		private unsafe WCRALColorDialog* mData
		{
			get
			{
				return m_Data;
			}
			set
			{
				m_Data = value;
			}
		}
		private System.Collections.ArrayList m_Colors = new System.Collections.ArrayList();
		public System.Collections.ArrayList Colors
		{
			get
			{
				return m_Colors;
			}
			set
			{
				m_Colors = value;
			}
		}
		private System.Collections.ArrayList m_Palettes = new System.Collections.ArrayList();
		public System.Collections.ArrayList Palettes
		{
			get
			{
				return m_Palettes;
			}
			set
			{
				m_Palettes = value;
			}
		}
		#endregion

		public delegate void UpdatedHandler();
		public event UpdatedHandler UIUpdated;
		protected void OnUIUpdated()
		{
			 // Copying the event to a local first stops an unsubscribe on another thread, between
			 // the check and the call, from causing a null call.
			 UpdatedHandler handler = UIUpdated;
			 if (handler != null)
			 {
				 handler();
			 }
		}

		public unsafe RALContainer()
		{
			mData = null;
		}

		/// <summary>
		/// Only disposing == true releases resources; with false nothing happens.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseResources();
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
};
