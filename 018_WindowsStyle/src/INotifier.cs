using System.ComponentModel;

namespace WindowsStyle
{
    /// <summary>
    /// A view model that notifies the interface of its changes and is initialised and disposed
    /// with the view that shows it.
    /// </summary>
    public interface INotifier : INotifyPropertyChanged, IInitialisable
    {
    }
}
