/*
 * View model for the About window. It exposes the product name, version and process bitness,
 * loaded once when the singleton is created, and a command that asks AppManager to close the
 * window.
 */
using System;
using System.Windows.Input;
using WindowsStyle.Commands;
using ImplodeExplodeUINet.Wrapper;

namespace ImplodeExplodeUINet.ViewModel
{
	public class VMWindowAbout : VMBase<VMWindowAbout>
	{
		private String _Description;
        private String _Solrator;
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

		public String Solrator
		{
			get { return _Solrator; }
			set { _Solrator = value; OnPropertyChanged("Solrator"); }
		}

		/// <summary>
		/// Each read builds a new RelayCommand.
		/// </summary>
		public ICommand OkCmd { get { return new RelayCommand(x => { AppManager.Instance.CloseWindowAbout(); }); } }
		
		protected override void Init()
		{
			base.Init();
			// Init writes the backing fields directly, which skips the per-property notifications,
			// and ends with a single OnPropertyChanged call.
			_Solrator = AppManager.Instance.GetImplodeExplodeName();
			_Version = AppManager.Instance.GetVersionNumber();
			// Shows the bitness of the running process, so a 32-bit build on a 64-bit system shows
			// "x86".
			_Bits = Environment.Is64BitProcess ? "x64" : "x86";
            OnPropertyChanged();
		}
	}
}
