/*
 * Describes a DWF export plugin to the host: its plugin type, file filter and helper executable,
 * with the filter label localized from a WPF resource dictionary. Call SetLanguage before
 * GetExtensions, or the built-in label is used.
 */
using System;
using System.IO;
using System.Windows;
using WCPlugins.Plugins;

namespace ExportDWFUI
{
    public class ExportDWFUI : WCFilePlugin
    {
        /// <summary>
        /// The leading dot lets this compare directly with Path.GetExtension results and build the
        /// "*.dwf" pattern.
        /// </summary>
        private const string ExtensionType = ".dwf";
        private ResourceDictionary _ResourceLang;

        public ExportDWFUI()
            : base()
        {
        }

        public void SetLanguage(string LangType)
        {
            _ResourceLang = TryToLoadResoures(LangType);

            // Null means the language's XAML failed to load, so English is tried next.
            if (_ResourceLang == null)
            {
                _ResourceLang = TryToLoadResoures("en");
            }
        }

        public ePluginType GetPluginType()
        {
            return ePluginType.kFileExport;
        }

        public string GetExtensionsType()
        {
            return ExtensionType;
        }

        public string GetExtensions()
        {
            string FileType = "DWF files";

            if (_ResourceLang != null && _ResourceLang.Contains("str_FileType"))
            {
                FileType = _ResourceLang["str_FileType"].ToString();
            }

            // With the default label this yields "DWF files (*.dwf)|*.dwf".
            return String.Format("{0} (*{1})|*{1}", FileType, ExtensionType);
        }

        public bool TestFile(string fileName)
        {
            // Lowercasing makes "plan.DWF" match too.
            if (Path.GetExtension(fileName).ToLower().Equals(ExtensionType))
                return true;
            return false;
        }

        public string GetOptionsTagName()
        {
            return "DWF Export";
        }

        public string GetHelperApplicationName()
        {
             return "ExportDWF.exe";
        }

        public void ShowOptions(Window window, string DefaultOptions)
        {
        }

        public string WriteXMLOptions()
        {
            return "";
        }

        private ResourceDictionary TryToLoadResoures(string ResourceLang)
        {
            ResourceDictionary MyResources = new ResourceDictionary();
            try
            {
                Uri GeneratedUri;
                // If the URI cannot be built, an empty dictionary is returned, not null, so
                // SetLanguage keeps it.
                if (Uri.TryCreate(String.Format("/ExportDWFUI;Component/Resources/Resource-en-DWF-Exp.{0}.xaml", ResourceLang), UriKind.Relative, out GeneratedUri))
                {
                    // A missing resource throws here, which the catch turns into a null result.
                    MyResources.Source = GeneratedUri;
                }

                return MyResources;
            }
            catch
            {
            }

            return null;
        }
    }
}
