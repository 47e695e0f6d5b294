/*
 * Holds the splash window's message text and raises a change notification only when the new text
 * differs from the stored one.
 */
using AlhenaUINet.Wrapper;
using Renderer;
using WindowsStyle.Commands;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.Windows
{
	public class VMWindowSplashScreen : VMBase
	{
		public string Message
		{
			get
			{
				return _Message;
			}
			set
			{
				if (_Message != value)
				{
					_Message = value;
					OnPropertyChanged("Message");
				}
			}
		}

		private string _Message;
	}
}
