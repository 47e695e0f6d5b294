/*
 * Holds a dialog's light and dark tone settings, each as a minimum, a maximum and a current value,
 * and links them to native data and the dialog through an inspector base. Subclasses fill the
 * values with ToManaged and check a change with ValidateChange, keyed by which edit box or slider
 * moved. WCToneSettingsContainer adds an open flag and reads Data through the protected field.
 */
using System;
using System.Runtime.InteropServices;

namespace Renderer
{	
	public class ToneSettingsData
	{
		/// <summary>
		/// Range and value are stored separately, and nothing here keeps the value between min and
		/// max.
		/// </summary>
		private double lightTonesMin;
		private double lightTonesMax;
		private double lightTonesValue;
		private double darkTonesMin;
		private double darkTonesMax;
		private double darkTonesValue;

		public double mLightTonesMin
		{
			get { return lightTonesMin; }
			set { lightTonesMin = value; }
		}

		public double mLightTonesMax
		{
			get { return lightTonesMax; }
			set { lightTonesMax = value; }
		}

		public double mLightTonesValue
		{
			get { return lightTonesValue; }
			set { lightTonesValue = value; }
		}

		public double mDarkTonesMin
		{
			get { return darkTonesMin; }
			set { darkTonesMin = value; }
		}

		public double mDarkTonesMax
		{
			get { return darkTonesMax; }
			set { darkTonesMax = value; }
		}

		public double mDarkTonesValue
		{
			get { return darkTonesValue; }
			set { darkTonesValue = value; }
		}

		/// <summary>
		/// Here 0 means change nothing and 1 means change all, the reverse of
		/// TestData.WETestAction. Each tone has its own edit code and slider code; for example,
		/// dark tones use 4 for the edit box and 5 for the slider.
		/// </summary>
		public enum WEToneSettingsAction
		{
		    kChangeNothing = 0,
		    kChangeAll = 1,
		    kChangeToneSettingsLightTonesEdit = 2,
		    kChangeToneSettingsLightTonesSlider = 3,
		    kChangeToneSettingsDarkTonesEdit = 4,
		    kChangeToneSettingsDarkTonesSlider = 5
		};
	};

	public abstract class ToneSettingsInspectorBase
    {
        private ToneSettingsData dataObject;
        private unsafe XCToneSettingsData* dataBasePointer;
        private unsafe WCToneSettingsDialog* inspectorPointer;

		protected ToneSettingsData data
		{
			get { return dataObject; }
			set { dataObject = value; }
		}

		public virtual ToneSettingsData Data
		{
            get { return dataObject; }
            set { dataObject = value; }
		}

        public unsafe XCToneSettingsData* DataBase
        {
            get { return dataBasePointer; }
            set { dataBasePointer = value; }
        }

        public unsafe WCToneSettingsDialog* Inspector
	    {
		    get { return inspectorPointer; }
		    set { inspectorPointer = value; }
	    }

		/// <summary>
		/// Stores the dialog pointer, then routes Data through the virtual setter so that overrides
		/// run. DataBase stays as it was.
		/// </summary>
		public virtual unsafe void InitInspector(WCToneSettingsDialog* Inspector, ToneSettingsData Data)
		{
			inspectorPointer = Inspector;
			this.Data = Data;
		}

		public abstract unsafe void ToManaged(XCToneSettingsData* Source);

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(ToneSettingsData.WEToneSettingsAction Action);
	};

	public partial class WCToneSettingsContainer : ToneSettingsInspectorBase
    {
        private bool isOpen;

        public bool mIsOpen
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return isOpen; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { isOpen = value; }
        }

        /// <summary>
        /// Only the getter is overridden, so assignments still go through the inherited setter into
        /// the same field.
        /// </summary>
        public override ToneSettingsData Data
        {
            get { return data; }
        }
    }
}
