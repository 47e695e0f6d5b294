/*
 * Settable billboard-object state over ObjectBaseData: a camera box flag with a companion state
 * flag, and a colour popup kept as an ArrayList with a selected index, a state flag and a
 * visibility flag.
 */
using System.Collections;
using System.Windows.Media.Media3D;

namespace Renderer
{
	public class BillboardObjectData : ObjectBaseData
	{
		private bool cameraBox;

		private bool cameraBoxState;

		private ArrayList colorPopup;

		/// <summary>
		/// Any int is accepted. It is not checked against mColorPopup, which is null until
		/// assigned.
		/// </summary>
		private int colorPopupIndex;

		private bool colorPopupState;

		private bool showColorPopup;

		public bool mCameraBoxState
		{
			get
			{
				return this.cameraBoxState;
			}
			set
			{
				this.cameraBoxState = value;
			}
		}

		public bool mCameraBox
		{
			get
			{
				return this.cameraBox;
			}
			set
			{
				this.cameraBox = value;
			}
		}

		public ArrayList mColorPopup
		{
			get
			{
				return this.colorPopup;
			}
			set
			{
				this.colorPopup = value;
			}
		}

		public int mColorPopupIndex
		{
			get
			{
				return this.colorPopupIndex;
			}
			set
			{
				this.colorPopupIndex = value;
			}
		}

		public bool mColorPopupState
		{
			get
			{
				return this.colorPopupState;
			}
			set
			{
				this.colorPopupState = value;
			}
		}

		public bool mShowColorPopup
		{
			get
			{
				return this.showColorPopup;
			}
			set
			{
				this.showColorPopup = value;
			}
		}
	}
}
