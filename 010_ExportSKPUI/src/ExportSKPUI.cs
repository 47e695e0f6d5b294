/*
 * Describes a .skp export plugin to its host: plugin type, file-dialog filter, file test, options
 * tag and helper executable name. SetLanguage loads a language-specific XAML resource dictionary,
 * and GetExtensions takes its filter label from it, so SetLanguage must run first for a localized
 * label.
 */
using System;
using System.IO;
using System.Windows;
using WCPlugins.Plugins;

namespace ExportSKPUI
{
    public class ExportSKPUI : WCFilePlugin, WCPlugin
    {
        private const string ExtensionType = ".skp";
        private ResourceDictionary _ResourceLang;

        public ExportSKPUI()
        {
        }

        public void SetLanguage(string LangType)
        {
            _ResourceLang = TryToLoadResoures(LangType);
            // A language whose resource fails to load gives null, so English is tried; if that
            // also fails the field stays null.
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
            string FileName = "SKP files";
            if (_ResourceLang != null && _ResourceLang.Contains("str_FileType"))
            {
                FileName = _ResourceLang["str_FileType"].ToString();
            }
            // With no dictionary or key this gives "SKP files (*.skp)|*.skp", a label and pattern
            // pair for file dialogs.
            return string.Format("{0} (*{1})|*{1}", FileName, ExtensionType);
        }

        public bool TestFile(string fileName)
        {
            // Lowercasing makes the match case-insensitive: "model.SKP" gives ".skp" and passes.
            if (Path.GetExtension(fileName).ToLower().Equals(ExtensionType))
            {
                return true;
            }
            return false;
        }

        public string GetOptionsTagName()
        {
            return "SKP Export";
        }

        public string GetHelperApplicationName()
        {
            return "ExportSKP.exe";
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
            ResourceDictionary rd = new ResourceDictionary();
            try
            {
                Uri uriResource;
                if (Uri.TryCreate(String.Format("/ExportSKPUI;Component/Resources/Resource-en-SKP-Exp.{0}.xaml", ResourceLang), UriKind.Relative, out uriResource))
                {
                    // Setting Source loads the dictionary and throws if the resource is missing;
                    // the catch turns that into null.
                    rd.Source = uriResource;
                }
                return rd;
            }
            catch
            {
            }
            return null;
        }
    }
}
