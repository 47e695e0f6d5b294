/*
 * Holds one colour entry: a WPF Color plus its code and name strings, each behind a plain get/set
 * property.
 */
namespace Renderer
{
	public class RALItem
	{
		public System.Windows.Media.Color mColor
		{
			get
			{
				return m_Color;
			}
			set
			{
				m_Color = value;
			}
		}

		public string mCode
		{
			get
			{
				return m_Code;
			}
			set
			{
				m_Code = value;
			}
		}

		public string mName
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}

		#region ATTRIBUTE

		/// <summary>
		/// A default Color has every channel at zero, including alpha, so an unset item is
		/// transparent black.
		/// </summary>
		private System.Windows.Media.Color m_Color = new System.Windows.Media.Color();
		private string m_Code;
		private string m_Name;

		#endregion
	}
}
