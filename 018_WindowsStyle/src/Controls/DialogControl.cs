using System.Windows;
using System.Windows.Input;

namespace WindowsStyle.Controls
{
    /// <summary>
    /// Base of the inspector dialogs: the dialog opens when it is initialised and closes when it is
    /// disposed. Open and Close show and hide it and run OpenCommand and CloseCommand (the view
    /// model's, which tell the program that a dialog is open); views extend them.
    /// </summary>
    public class DialogControl : NotifierControl
    {
        public static readonly DependencyProperty OpenCommandProperty = DependencyProperty.Register("OpenCommand", typeof(ICommand), typeof(DialogControl));
        public static readonly DependencyProperty CloseCommandProperty = DependencyProperty.Register("CloseCommand", typeof(ICommand), typeof(DialogControl));

        public ICommand OpenCommand
        {
            get { return (ICommand)GetValue(OpenCommandProperty); }
            set { SetValue(OpenCommandProperty, value); }
        }

        public ICommand CloseCommand
        {
            get { return (ICommand)GetValue(CloseCommandProperty); }
            set { SetValue(CloseCommandProperty, value); }
        }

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
            Run(OpenCommand);
        }

        protected virtual void Close()
        {
            Visibility = Visibility.Collapsed;
            Run(CloseCommand);
        }

        private static void Run(ICommand Command)
        {
            if (Command != null && Command.CanExecute(null))
                Command.Execute(null);
        }
    }
}
