using System.Windows;
using System.Windows.Data;

namespace WindowsStyle.Controls
{
    /// <summary>
    /// Ties a view to its view model: initialising the view initialises the Notifier in its
    /// DataContext (directly or through an ObjectDataProvider), when the Notifier can be, and makes
    /// the view its parent UI; disposing the view disposes it, when it can be.
    /// </summary>
    public class BaseNotifierControl : IInitialisable
    {
        private readonly object _Owner;

        public BaseNotifierControl(object Owner)
        {
            _Owner = Owner;
        }

        /// <summary>
        /// The view model shown by the owner, if it is a Notifier.
        /// </summary>
        public Notifier Notifier
        {
            get
            {
                FrameworkElement Element = _Owner as FrameworkElement;
                object Context = Element != null ? Element.DataContext : null;
                ObjectDataProvider Provider = Context as ObjectDataProvider;
                if (Provider != null)
                    Context = Provider.Data;
                return Context as Notifier;
            }
        }

        public void Initialise()
        {
            Notifier Current = Notifier;
            if (Current != null)
            {
                Current.SetParentUI(_Owner);
                // A view model that several views show starts once, and one that waits for its
                // view (CanInitialize) starts at a later call.
                if (Current.CanInitialize())
                    Current.Initialise();
            }
        }

        public void Dispose()
        {
            Notifier Current = Notifier;
            if (Current != null && Current.CanDispose())
                Current.Dispose();
        }
    }
}
