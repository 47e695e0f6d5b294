/*
 * File-import plugin for .dwf files. It reports its type, file filter, options tag and helper
 * executable to the host, and edits import options through the ImportDWF panel. SetLanguage should
 * run before GetExtensions and ShowOptions so the loaded resource dictionary can localize the
 * filter text and the panel. ShowOptions creates the panel, optionally fills its options from an
 * XML string, and makes it the window's content. WriteXMLOptions serializes that same options
 * object back to XML, so it needs ShowOptions to have run first.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;

using WCPlugins.Plugins;
using System.Xml.Serialization;

namespace ImportDWFUI
{
    public class ImportDWFUI : WCPlugins.Plugins.WCFilePlugin, WCPlugins.Plugins.WCPlugin
    {
        private ImportDWF OptionsDialog;
        private const string ExtensionType = @".dwf";
        private ResourceDictionary _ResourceLang;

        public ImportDWFUI()
        { }

        public void SetLanguage(string LangType)
        {
            // If the requested language fails to load, English is tried next; if that also fails,
            // _ResourceLang stays null and callers use their built-in defaults.
            _ResourceLang = TryToLoadResoures(LangType);
            if (_ResourceLang == null)
            {
                _ResourceLang = TryToLoadResoures("en");
            }
        }

        public ePluginType GetPluginType()
        {
            return ePluginType.kFileImport;
        }
        public string GetExtensionsType()
        {
            return ExtensionType;
        }
        public string GetExtensions()
        {
            string strFileType = "DWF files";
            if (_ResourceLang != null && _ResourceLang.Contains("str_FileType"))
            {
                strFileType = _ResourceLang["str_FileType"].ToString();
            }

            // With no localized text this gives "DWF files (*.dwf)|*.dwf", the description|pattern
            // form used by file dialog filters.
            return string.Format("{0} (*{1})|*{1}", strFileType, ExtensionType);
        }
        public bool TestFile(string fileName)
        {
            // Lowercasing makes the check case-insensitive, so "Plan.DWF" passes.
            string ext = Path.GetExtension(fileName).ToLower();

            if (ext.Equals(ExtensionType))
            {                                                    
                return true;
            }            
            return false;
        }

        public string GetOptionsTagName()
        {
            return "DWF Import";
        }

        public string GetHelperApplicationName()
        {
            return @"ImportDWF.exe";
        }
        
        public void ShowOptions(Window window, string DefaultOptions)
        {            
            OptionsDialog = new ImportDWF();

            if (_ResourceLang != null)
            {
                OptionsDialog.Resources.MergedDictionaries.Add(_ResourceLang);
            }

            // An empty string skips deserialization and keeps the constructor's defaults.
            if (DefaultOptions.Length > 0)
            {
                MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(DefaultOptions));
                OptionsDialog.ImportOptions.DeSerializeFrom(stream);
            }

            window.Content = OptionsDialog;
        }

        public string WriteXMLOptions()
        {
            Type type = OptionsDialog.ImportOptions.GetType();
            //Text XML Writer approach
            XmlSerializer writer = new XmlSerializer(type);

            using (StringWriter outStream = new StringWriter())
            {
                writer.Serialize(outStream, OptionsDialog.ImportOptions);
                return outStream.ToString();
            }
        }

        private ResourceDictionary TryToLoadResoures(string ResourceLang)
        {
            ResourceDictionary _ResourceLang = new ResourceDictionary();
            try
            {
                Uri uri;
                string uri_str = string.Format(@"/ImportDWFUI;Component/Resources/Resource-en-DWF-Imp.{0}.xaml", ResourceLang);
                if (Uri.TryCreate(uri_str, UriKind.Relative, out uri))
                {
                    _ResourceLang.Source = uri;
                }
                // Setting Source loads the XAML and throws if the resource is missing, and the
                // catch turns that into null. If the URI cannot be built, an empty dictionary is
                // returned instead.
                return _ResourceLang;
            }
            catch
            { }
            return null;
        }
    }
}
