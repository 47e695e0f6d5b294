/*
 * WPF control that edits a set of OBJ import options and closes its hosting dialog. The
 * constructor creates the options with left-handedness and Y-up conversion turned on. When the
 * control loads, it makes those options its binding source and raises a change notification with
 * an empty name. The two button handlers report accept or cancel to the window.
 */
using System.Windows;
using System.Windows.Controls;
using WCPlugins.Plugins;

public partial class ImportOBJ : UserControl
{
    private WCImportOptions _importOptions;
    public WCImportOptions ImportOptions
    {
        get
        {
            return _importOptions;
        }
    }

    public ImportOBJ()
    {
        this.InitializeComponent();
        this.Loaded += new System.Windows.RoutedEventHandler(this.ImportOBJ_Loaded);

        _importOptions = new WCImportOptions();
        _importOptions.mConvertFromLeftHandedness = true;
        _importOptions.mConvertFromYUpAxis = true;
    }

    private void ImportOBJ_Loaded(object sender, RoutedEventArgs e)
    {
        this.DataContext = ImportOptions;
        ImportOptions.OnPropertyChanged("");
    }

    public void Button_Click_Import(object sender, RoutedEventArgs e)
    {
        // This only has an effect when the control is a Window's direct content. Setting
        // DialogResult closes a window opened with ShowDialog and becomes that call's return
        // value.
        Window win = this.Parent as Window;
        if (win != null)
        {
            win.DialogResult = true;
        }
    }

    public void Button_Click_Cancel(object sender, RoutedEventArgs e)
    {
        Window win = this.Parent as Window;
        if (win != null)
        {
            win.DialogResult = false;
        }
    }
}
