using System.Windows;

namespace WindowsStyle.Controls
{
    /// <summary>
    /// Base of the inspector dialogs: the dialog opens when it is initialised and closes when it is
    /// disposed. Open and Close show and hide it; views extend them.
    /// </summary>
    public class DialogControl : NotifierControl
    {
        public override void Initialise()
        {
            base.Initialise();
            Open();
        }

        public override void Dispose()
        {
            // The dialog closes before its view model is disposed.
            Close();
            base.Dispose();
        }

        protected virtual void Open()
        {
            Visibility = Visibility.Visible;
        }

        protected virtual void Close()
        {
            Visibility = Visibility.Collapsed;
        }
    }
}
