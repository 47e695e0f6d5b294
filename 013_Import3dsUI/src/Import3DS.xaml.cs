using System.Windows;
using System.Windows.Controls;
using Import3dsUI;
using WCPlugins.Plugins;


/// <summary>
/// Dialog containing GUI to control options while importing 3D Studio files
/// </summary>
public partial class Import3DS : UserControl
{
    // Options.
    WCImportOptions _importOptions = null;
    /// <summary>
    /// Options are created once in the constructor and the same instance is kept for the life of
    /// the control, so bindings and serialization see one object.
    /// </summary>
    public WCImportOptions ImportOptions
    {
        get { return _importOptions; }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public Import3DS()
    {
        InitializeComponent();

        this.Loaded += new RoutedEventHandler(Import3DS_Loaded);

        _importOptions = new WCImportOptions();
    }

    void Import3DS_Loaded(object sender, RoutedEventArgs e)
    {
        // Binding is set on Loaded rather than in the constructor; raising a change with an empty
        // name asks WPF to refresh every bound property, which picks up values deserialized before
        // the control was shown.
        this.DataContext = this.ImportOptions;
        this.ImportOptions.OnPropertyChanged("");
    }

    /// <summary>
    /// Click handler to commit this dialog operation.
    /// Dialog result is returned
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void Button_Click_Import(object sender, RoutedEventArgs e)
    {
        // The control only closes a dialog when it is the direct content of a Window; hosted
        // anywhere else the click does nothing.
        Window window = this.Parent as Window;
        if (window != null)
        {
            window.DialogResult = true;
        }
    }

    /// <summary>
    /// Click handler to cancel this dialog operation
    /// Dialog result is returned
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void Button_Click_Cancel(object sender, RoutedEventArgs e)
    {
        Window window = this.Parent as Window;
        if (window != null)
        {
            window.DialogResult = false;
        }
    }
}
