using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Xml.Serialization;
using WCPlugins.Plugins;
using ImportDWGUI;

public partial class ImportDWG : UserControl
{
    /// <summary>
    /// Created in the constructor, so ImportOptions is never null and the host can read it before
    /// the control loads.
    /// </summary>
    WCDWGImportOptions _importOptions;

    public WCDWGImportOptions ImportOptions
    {
        get
        {
            return _importOptions;
        }
    }

    public ImportDWG()
    {
        InitializeComponent();

        Loaded += new RoutedEventHandler(ImportDWG_Loaded);
        _importOptions = new WCDWGImportOptions();
    }

    /// <summary>
    /// DataContext is set on Loaded rather than in the constructor so bindings attach once the
    /// control is in the visual tree.
    /// </summary>
    void ImportDWG_Loaded(object sender, RoutedEventArgs e)
    {
        DataContext = ImportOptions;                        //inform WPF to check some binding...
        // An empty property name tells WPF that every property changed, so all bindings refresh
        // with the current values.
        ImportOptions.OnPropertyChanged("");

    }

    /// <summary>
    /// DialogResult is set only when this control is the direct content of a Window, which is how
    /// ShowOptions hosts it; otherwise the click does nothing.
    /// </summary>
    public void Button_Click_Import(object sender, RoutedEventArgs e)
    {
        Window w = Parent as Window;

        if (w != null)
            w.DialogResult = true;
    }

    public void Button_Click_Cancel(object sender, RoutedEventArgs e)
    {
        Window w = Parent as Window;

        if (w != null)
            w.DialogResult = false;
    }
}



namespace ImportDWGUI
{
    public class ImportDWGUI : WCFilePlugin
    {
        private ImportDWG OptionsDialog;

        private const string ExtensionType = ".dwg;.dxf";

        private ResourceDictionary _ResourceLang = null;

        public ImportDWGUI()
        {
        }

        /// <summary>
        /// Falls back to English when the requested language dictionary cannot be loaded.
        /// </summary>
        public void SetLanguage(String LangType)
        {
            _ResourceLang = TryToLoadResoures(LangType);

            //Default resources
            if (_ResourceLang == null)
            {
                _ResourceLang = TryToLoadResoures("en");
            }

        }

        public ePluginType GetPluginType()
        {
            return WCPlugins.Plugins.ePluginType.kFileImport;
        }

        public string GetExtensionsType()
        {
            return ExtensionType;
        }

        public string GetExtensions()
        {
            string FileType = "DWG/DXF files"; //default
            if (_ResourceLang != null && _ResourceLang.Contains("str_FileType"))
            {
                FileType = _ResourceLang["str_FileType"].ToString();
            }

            // Builds a file-dialog filter "Label (*.dwg;*.dxf)|*.dwg;*.dxf"; every "." is
            // replaced, so extensions must not contain further dots.
            return FileType + " (" + ExtensionType.Replace(".", "*.") + ")|" + ExtensionType.Replace(".", "*.");
        }

        /// <summary>
        /// Check if the file specified is ours...
        /// </summary>
        /// <param name="fileName">The file to test</param>
        /// <returns></returns>
        public bool TestFile(string fileName)
        {
            // Lower-casing makes ".DWG" match; a file without an extension yields "" and is
            // rejected.
            string extension = Path.GetExtension(fileName).ToLower();
            if (ExtensionType.Split(';').Contains(extension))
            {
                return true;
            }
            return false;
        }

        public string GetOptionsTagName()
        {
            return "DWG/DXF Import";
        }

        /// <summary>
        /// Give the name of the external program that we use
        /// </summary>
        /// <returns>The name of the exe file to run</returns>
        public string GetHelperApplicationName()
        {
            return "ImportDWG.exe";
        }

        /// <summary>
        /// Show the options dialog
        /// </summary>
        /// <param name="window">The window that hosts the options dialog</param>
        /// <param name="DefaultOptions">An option string to pass to our options dialog</param>
        public void ShowOptions(System.Windows.Window window, string DefaultOptions)
        {
            OptionsDialog = new ImportDWG();
            if (_ResourceLang != null) OptionsDialog.Resources.MergedDictionaries.Add(_ResourceLang);

            // DefaultOptions must not be null; an empty string keeps the constructor defaults.
            if (DefaultOptions.Length > 0)
            {
                // The text of WriteXMLOptions declares utf-16: its bytes are read back as such.
                MemoryStream memoryStream = new MemoryStream(Encoding.Unicode.GetBytes(DefaultOptions));
                OptionsDialog.ImportOptions.DeSerializeFrom(memoryStream);
            }

            window.Content = OptionsDialog;
        }

        /// <summary>
        /// Valid only after ShowOptions has created OptionsDialog.
        /// </summary>
        public string WriteXMLOptions()
        {

            // Construct an instance of the XmlSerializer with the type
            // of object that is being serialized.
            XmlSerializer mySerializer = new XmlSerializer(OptionsDialog.ImportOptions.GetType());


            // The output is the XML that the helper application receives and that ShowOptions
            // reads back as DefaultOptions.
            using (StringWriter textWriter = new StringWriter())
            {
                mySerializer.Serialize(textWriter, OptionsDialog.ImportOptions);
                return textWriter.ToString();
            }
        }

        /// <summary>
        /// This method try to load a resource dictionary in the given language
        /// </summary>
        /// <param name="ResourceLang">The language we want : EN, FR...</param>
        /// <returns>The resourceDictionary containing key-value pair for resources.</returns>
        private ResourceDictionary TryToLoadResoures(string ResourceLang)
        {
            ResourceDictionary localResources = new ResourceDictionary();
            try
            {
                Uri ResourceFile;
                // The language code is inserted before ".xaml", e.g. "fr" gives
                // Resource-en-DWG-Imp.fr.xaml.
                if (Uri.TryCreate(string.Format("/ImportDWGUI;Component/Resources/Resource-en-DWG-Imp.{0}.xaml", ResourceLang), UriKind.Relative, out ResourceFile))
                    localResources.Source = ResourceFile;
                // Setting Source loads the dictionary immediately, so a missing resource throws
                // here and the method returns null.
                return localResources;
            }
            catch
            {
            }
            return null;
        }

    }//End Class ImportDWGUI
}
