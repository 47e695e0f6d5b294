/*
 * Import plugin that tells the host how to handle .obj files: the dialog filter, extension test,
 * helper executable name and options tag. SetLanguage loads a localized resource dictionary that
 * later feeds the filter text and the options control. ShowOptions creates the ImportOBJ control,
 * fills its options from earlier XML and puts it in the given window. WriteXMLOptions serializes
 * those same options, so ShowOptions must run first or OptionsDialog is still null.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using WCPlugins.Plugins;

namespace ImportOBJUI
{
    public class ImportOBJUI : WCFilePlugin, WCPlugin
    {
        private ImportOBJ OptionsDialog;
        private const String ExtensionType = ".obj";
        private ResourceDictionary _ResourceLang;
        public ImportOBJUI()
        {
        }

        public void SetLanguage(String LangType)
        {
            // A null result means loading the resource threw, so English is tried instead.
            _ResourceLang = TryToLoadResoures(LangType);
            if (_ResourceLang == null)
                _ResourceLang = TryToLoadResoures("en");

            return;
        }

        public ePluginType GetPluginType()
        {
            return ePluginType.kFileImport;
        }

        public string GetExtensionsType()
        {
            return ExtensionType;
        }

        public String GetExtensions()
        {
            String strType = "OBJ files";
            if ((_ResourceLang != null) &&
                (_ResourceLang.Contains("str_FileType")) )
            {
                strType = _ResourceLang["str_FileType"].ToString ();
            }
            // Produces a file dialog filter of the form description|pattern; with no localized
            // string this gives "OBJ files (*.obj)|*.obj".
            return string.Format("{0} (*{1})|*{1}", strType, ExtensionType);
        }

        public bool TestFile(String fileName)
        {
            // Lowercasing makes the test case-insensitive: "Model.OBJ" yields ".obj" and matches.
            // A name with no extension gives "" and is rejected.
            string extension = Path.GetExtension(fileName).ToLower();
            if (extension.Equals(ExtensionType))
                return true;
            else
                return false;
        }

        public string GetOptionsTagName()
        {
            return "OBJ Import";
        }

        public string GetHelperApplicationName()
        {
            return "ImportOBJ.exe";
        }

        public void ShowOptions(Window window, string DefaultOptions)
        {
            OptionsDialog = new ImportOBJ();

            // Merging lets the control's resource lookups find the localized strings.
            if (_ResourceLang != null)
                OptionsDialog.Resources.MergedDictionaries.Add(_ResourceLang);

            // An empty string skips deserialization and keeps the constructor defaults, with both
            // conversions on.
            if (DefaultOptions.Length > 0)
            {
                // DefaultOptions is the text of WriteXMLOptions, which declares utf-16: read back
                // as such.
                MemoryStream BinStream = new MemoryStream (Encoding.Unicode.GetBytes (DefaultOptions));
                OptionsDialog.ImportOptions.DeSerializeFrom(BinStream);
            }

            window.Content = OptionsDialog;
        }

        public string WriteXMLOptions()
        {
            // StringWriter reports UTF-16 as its encoding, so the resulting text can be handed
            // back to ShowOptions as DefaultOptions.
            System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(OptionsDialog.ImportOptions.GetType());
            using (StringWriter textWriter = new StringWriter())
            {
                x.Serialize(textWriter, OptionsDialog.ImportOptions);
                return textWriter.ToString();
            }
        }

        private ResourceDictionary TryToLoadResoures(String ResourceLang)
        {
            ResourceDictionary ResLang = new ResourceDictionary();
            try
            {
                Uri Url;
                // For "fr" this builds
                // "/ImportOBJUI;Component/Resources/Resource-en-OBJ-Imp.fr.xaml". If the URI
                // cannot be formed, an empty dictionary is returned rather than null, so no
                // English fallback happens.
                if (Uri.TryCreate(string.Format("/ImportOBJUI;Component/Resources/Resource-en-OBJ-Imp.{0}.xaml", ResourceLang), UriKind.Relative, out Url))
                {
                    // Setting Source loads the XAML now. A missing resource throws here, which the
                    // catch turns into null.
                    ResLang.Source = Url;
                }
                return ResLang;
            }
            catch
            {
            }
            return null;
        }
    }
}
