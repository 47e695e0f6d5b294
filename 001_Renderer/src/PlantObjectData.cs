/*
 * Holds the editable settings of a plant object: a date kind, day, month and year with a state
 * flag, an integer slider range and value, a text form of the date, and a color list with an index
 * and two flags. Every property only reads or writes its own field. The text date, the slider
 * value and the day/month/year are not derived from one another here.
 */
using System.Runtime.InteropServices;
using System.Collections;

namespace Renderer
{	
	public class PlantObjectData : ObjectBaseData  
	{		
		/// <summary>
		/// eCustomDate has the value 0, so a new instance starts with mDateType set to it.
		/// </summary>
		public enum WEDateType 
		{
			eCustomDate,
			eHeliodonDate
		};
		
		private WEDateType dateType;
		public WEDateType mDateType
		{
			get
			{
				return dateType;
			}
			set
			{
				dateType = value;
			}
		}
		
		private bool showSeasonItems;
		public bool mShowSeasonItems
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				showSeasonItems = value;
			}
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return showSeasonItems;
			}
		}
		
		/// <summary>
		/// Day, month and year are plain ints with no calendar check; day 31 with month 2 is stored
		/// as given.
		/// </summary>
		private int day;
		public int mDay
		{
			get
			{
				return day;
			}
			set
			{
				day = value;
			}
		}
		
		private int month;
		public int mMonth
		{
			get
			{
				return month;
			}
			set
			{
				month = value;
			}
		}
		
		private int year;
		public int mYear
		{
			get
			{
				return year;
			}
			set
			{
				year = value;
			}
		}
		
		private bool dateState;
		public bool mDateState
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				dateState = value;
			}
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return dateState;
			}
		}
		
		private int dateSliderMin;
		public int mDateSliderMin
		{
			get
			{
				return dateSliderMin;
			}
			set
			{
				dateSliderMin = value;
			}
		}
		
		private int dateSliderMax;
		public int mDateSliderMax
		{
			get
			{
				return dateSliderMax;
			}
			set
			{
				dateSliderMax = value;
			}
		}
		
		private int dateSliderValue;
		public int mDateSliderValue
		{
			get
			{
				return dateSliderValue;
			}
			set
			{
				dateSliderValue = value;
			}
		}
		
		private string dateAsString;
		/// <summary>
		/// mDateAsString starts null and is not rebuilt when mDay, mMonth or mYear change.
		/// </summary>
		public string mDateAsString
		{
			get
			{
				return dateAsString;
			}
			set
			{
				dateAsString = value;
			}
		}
		
		private ArrayList colorPopup;
		public ArrayList mColorPopup
		{
			get
			{
				return colorPopup;
			}
			set
			{
				colorPopup = value;
			}
		}
		
		private int colorPopupIndex;
		/// <summary>
		/// mColorPopupIndex is not checked against mColorPopup, which starts null.
		/// </summary>
		public int mColorPopupIndex
		{
			get
			{
				return colorPopupIndex;
			}
			set
			{
				colorPopupIndex = value;
			}
		}
		
		private bool showColorPopup;
		public bool mShowColorPopup
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				showColorPopup = value;
			}
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return showColorPopup;
			}
		}
		
		private bool colorPopupState;
		public bool mColorPopupState
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				colorPopupState = value;
			}
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return colorPopupState;
			}
		}
	}
}
