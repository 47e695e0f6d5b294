/*
 * Supplies the About window with the converter name, version, description and process bitness.
 * These are filled once, from AppManager and the engine, when the singleton is first built. The OK
 * command closes the window through AppManager.
 */
using System;
using System.Windows.Input;
using WindowsStyle.Commands;
using ConverterUINet.Wrapper;
using MEDIA_ConverterWrapper;

namespace ConverterUINet.ViewModel
{
	public class VMWindowAbout : VMBase<VMWindowAbout>
	{
		private String _Description;
		private String _ConverterName;
		private String _Version;
		private String _Bits;

		public String Bits
		{
			get { return _Bits; }
			set { _Bits = value; OnPropertyChanged("Bits"); }
		}

		public String Description
		{
			get { return _Description; }
			set { _Description = value; OnPropertyChanged("Description"); }
		}

		public String Version
		{
			get { return _Version; }
			set { _Version = value; OnPropertyChanged("Version"); }
		}

		public String ConverterName
		{
			get { return _ConverterName; }
			set { _ConverterName = value; OnPropertyChanged("ConverterName"); }
		}

		/// <summary>
		/// A new command object is built on each read of this property.
		/// </summary>
		public ICommand OkCmd { get { return new RelayCommand(x => { AppManager.Instance.CloseWindowAbout(); }); } }

		/// <summary>
		/// Backing fields are set directly; the parameterless OnPropertyChanged afterwards refreshes
		/// them together.
		/// </summary>
		protected override void Init()
		{
			base.Init();
			_ConverterName = AppManager.Instance.GetConverterName();
			_Version = AppManager.Instance.GetVersionNumber();
			_Description = WCEngine.Instance.GetPlatformString("str_Label_About_Description");
			// Reflects the running process, so a 32-bit run on a 64-bit system shows "x86".
			_Bits = Environment.Is64BitProcess ? "x64" : "x86";
			OnPropertyChanged();
		}
	}
}
