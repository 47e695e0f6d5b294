using System;
using System.Windows;
using System.Windows.Controls;
using WCPlugins.Plugins;


namespace Import3dsUI
{
    /// <summary>
    /// 3D studio import plugin for the viewer.
    /// </summary>
    public class Import3dsUI : WCFilePlugin
    {
        /// <summary>
        /// Set only by ShowOptions; WriteXMLOptions reads it, so options must be shown before they
        /// are written.
        /// </summary>
        Import3DS OptionsDialog;
        private ResourceDictionary _ResourceLang = null;
        private const string ExtensionType = ".3ds";

        public Import3dsUI()
        {
        }
        
        /// <summary>
        /// Sets the language to use for the plugin
        /// </summary>
        /// <param name="LangType"></param>
        public void SetLanguage(string LangType)
        {
            // Falls back to English when the requested language cannot be loaded; if English also
            // fails, labels use the built-in defaults.
            _ResourceLang = TryToLoadResoures(LangType);
            if (_ResourceLang == null)
            {
                _ResourceLang = TryToLoadResoures("en");
            }
        }

        /// <summary>
        /// Returns the plugin type.  IN this case this is an import plugin.
        /// </summary>
        /// <returns></returns>
        public ePluginType GetPluginType()
        {
            return ePluginType.kFileImport;
        }

        /// <summary>
        /// Returns the extension used by the plugin, ex: ".3ds"
        /// </summary>
        /// <returns></returns>
        public string GetExtensionsType()
        {
            return Import3dsUI.ExtensionType;
        }

        /// <summary>
        /// Returns a string to be used in the Dialog extensions box when displaying the open file dialog.
        /// </summary>
        /// <returns></returns>
        public string GetExtensions()
        {
            string sType = "3D Studio files";

            // The literal label stays in use unless a loaded dictionary supplies str_FileType.
            if (_ResourceLang != null)
            {
                if (_ResourceLang.Contains("str_FileType"))
                {
                    sType = _ResourceLang["str_FileType"].ToString();
                }
            }

            // Builds the open-file filter pair, e.g. "3D Studio files (*.3ds)|*.3ds".
            return string.Format("{0} (*{1})|*{1}",
                sType, Import3dsUI.ExtensionType);
        }

        /// <summary>
        /// Returns whether the file type is recognized.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool TestFile(string fileName)
        {
            // Comparison is case-insensitive by lower-casing, so "MODEL.3DS" matches; a name with
            // no extension gives an empty string and returns false.
            if (System.IO.Path.GetExtension(fileName).ToLower().Equals(Import3dsUI.ExtensionType))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the XML tag name for this plugins settings.
        /// </summary>
        /// <returns></returns>
        public string GetOptionsTagName()
        {
            return "3DS Import";
        }

        /// <summary>
        /// Returns the helper application name.  This is the application
        /// which will be launched to do the file translation in an
        /// external process.
        /// </summary>
        /// <returns></returns>
        public string GetHelperApplicationName()
        {
            return "Import3DS.exe";
        }

        /// <summary>
        /// Shows the options GUI in the given window, initialized
        /// from the given options.
        /// </summary>
        /// <param name="window"></param>
        /// <param name="DefaultOptions"></param>
        public void ShowOptions(Window window, string DefaultOptions)
        {
            // A fresh control per call, so options from an earlier showing are not carried over.
            OptionsDialog = new Import3DS();
            if (_ResourceLang != null)
            {
                // Merged into the control's own resources so the localised strings apply only
                // inside this panel.
                OptionsDialog.Resources.MergedDictionaries.Add(_ResourceLang);
            }
            
            // An empty string leaves the constructor defaults in place; null is not checked and
            // would throw here.
            if (DefaultOptions.Length > 0)
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream(
                    System.Text.Encoding.Unicode.GetBytes(DefaultOptions));

                OptionsDialog.ImportOptions.DeSerializeFrom(ms);
            }

            window.Content = OptionsDialog;
        }

        /// <summary>
        /// Writes the options GUI to an XML string
        /// </summary>
        /// <returns></returns>
        public string WriteXMLOptions()
        {
            System.IO.MemoryStream xmlStream = new System.IO.MemoryStream();
            System.Xml.Serialization.XmlSerializer xmlSerialize =
                new System.Xml.Serialization.XmlSerializer(this.OptionsDialog.ImportOptions.GetType());
            using (System.IO.StringWriter stringWriter = new System.IO.StringWriter())
            {
                // Serialized through a StringWriter, so the text comes back as a string; the
                // MemoryStream above is not used for it.
                xmlSerialize.Serialize(stringWriter, this.OptionsDialog.ImportOptions);
                return stringWriter.ToString();
            }
        }

        /// <summary>
        /// Returns null when loading the dictionary throws, for example when no compiled resource
        /// exists for that language code.
        /// </summary>
        private ResourceDictionary TryToLoadResoures(string ResourceLang)
        {
            ResourceDictionary Resource = new ResourceDictionary();
            try
            {
                Uri uri;

                //File is included as compiled resource
                if (System.Uri.TryCreate(
                    string.Format("/Import3dsUI;Component/Resources/Resource-en-3DS-Imp.{0}.xaml", ResourceLang),
                    System.UriKind.Relative, out uri))
                {
                    // Assigning Source loads the dictionary at once, so a missing resource throws
                    // here and is caught below.
                    Resource.Source = uri;
                }

                return Resource;
            }
            catch { }
            return null;
        }
    }
}
