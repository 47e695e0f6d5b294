using System.Windows.Controls;

namespace WindowsStyle.Controls
{
    /// <summary>
    /// Base of the programs' views: initialising the view initialises the Notifier shown in its
    /// DataContext and makes the view its parent UI; disposing the view disposes it.
    /// </summary>
    public class NotifierControl : UserControl, IInitialisable
    {
        private readonly BaseNotifierControl _BaseNotifierControl;

        public NotifierControl()
        {
            _BaseNotifierControl = new BaseNotifierControl(this);
        }

        public virtual void Initialise()
        {
            _BaseNotifierControl.Initialise();
        }

        public virtual void Dispose()
        {
            _BaseNotifierControl.Dispose();
        }
    }
}
