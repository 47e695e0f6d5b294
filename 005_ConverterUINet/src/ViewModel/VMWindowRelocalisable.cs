using System.Collections;
using System.Windows.Input;
using WindowsStyle.Commands;
using ConverterUINet.Wrapper;

namespace ConverterUINet.ViewModel
{
	/// <summary>
	/// View model of the window that lists the media that could not be found.
	/// </summary>
	public class VMWindowRelocalisable : VMBase<VMWindowRelocalisable>
	{
		private IList _ListObj;

		public IList ListObj
		{
			get { return _ListObj; }
			set { _ListObj = value; OnPropertyChanged("ListObj"); }
		}

		/// <summary>
		/// Takes the list to show; false, and the window isn't opened, when there is nothing in it.
		/// </summary>
		public bool SetListObj(IList ListObj)
		{
			if (ListObj == null || ListObj.Count == 0)
			{
				return false;
			}
			this.ListObj = ListObj;
			return true;
		}

		public ICommand ContinueCmd { get { return new RelayCommand(x => { AppManager.Instance.CloseWindowRelocalisable(); }); } }
	}
}
