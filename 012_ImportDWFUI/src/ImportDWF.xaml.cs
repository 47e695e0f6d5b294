/*
 * WPF options panel for a DWF import. The constructor builds a WCImportOptions with three
 * conversion flags on, the Loaded handler binds that object as the DataContext, and the two button
 * handlers close a hosting Window with a true or false dialog result.
 */
using System.Windows;
using System.Windows.Controls;
using WCPlugins.Plugins;

/// <summary>
/// Interaction logic for ImportDWF.xaml
/// </summary>
public partial class ImportDWF : UserControl
{
    private WCImportOptions _importOptions;
    public WCImportOptions ImportOptions
    {
        get { return _importOptions; }
    }

    public ImportDWF()
    {
        InitializeComponent();
        Loaded += ImportDWF_Loaded;
        _importOptions = new WCImportOptions();
        _importOptions.mUseGlobalSettings = true;
        _importOptions.mConvertFromLeftHandedness = true;
        _importOptions.mConvertFromYUpAxis = true;
    }

    void ImportDWF_Loaded(object sender, RoutedEventArgs e)
    {
        DataContext = ImportOptions;
        ImportOptions.OnPropertyChanged("");
    }

    public void Button_Click_Import(object sender, RoutedEventArgs e)
    {
        // This only acts when the panel is a Window's direct content, as ShowOptions arranges;
        // otherwise the click does nothing.
        Window win = Parent as Window;
        if (win != null)
        {
            win.DialogResult = true;
        }
    }

    public void Button_Click_Cancel(object sender, RoutedEventArgs e)
    {
        Window win = Parent as Window;
        if (win != null)
        {
            win.DialogResult = false;
        }
    }
}
