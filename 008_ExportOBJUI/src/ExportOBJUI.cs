using System;
using System.Linq;
using System.Windows;
using System.IO;

namespace ExportOBJUI
{
    public class ExportOBJUI : WCPlugins.Plugins.WCFilePlugin, WCPlugins.Plugins.WCPlugin
    {
        const string ExtensionType = ".obj";
        
        private ResourceDictionary _ResourceLang;

        public ExportOBJUI()
        {
            
        }

        #region Members of WCPlugins.Plugins.WCPlugin        

        public void SetLanguage(string LangType)
        {
            // May leave _ResourceLang null if the English resource also fails; GetExtensions
            // handles that.
            _ResourceLang = TryToLoadResoures(LangType);
            if (_ResourceLang == null)
            {
                // No avaliable resource language -> try default to English
                _ResourceLang = TryToLoadResoures("en");
            }
        }
        
        public WCPlugins.Plugins.ePluginType GetPluginType()
        {
            return WCPlugins.Plugins.ePluginType.kFileExport;
        }
                
        #endregion
        
        #region Members of WCPlugins.Plugins.WCFilePlugin

        /// <summary>
        /// Retrive supported filetypes by this file plugin. The type should start with .
        /// </summary>
        /// <returns>string containing the consumed filetype</returns>
        public string GetExtensionsType()
        {
            return ExtensionType;
        }


        /// <summary>
        /// Retrive the file open/save dialog filter, e.g., OBJ files (*.obj)|*.obj
        /// </summary>
        /// <returns></returns>
        public string GetExtensions()
        {
            string fileType = "OBJ files";
          
            // Falls back to the built-in label when no language was set, or the loaded dictionary
            // lacks the key.
            if (_ResourceLang != null && _ResourceLang.Contains("str_FileType"))
            {
                fileType = _ResourceLang["str_FileType"].ToString();
            }

            // With ".obj" this gives "OBJ files (*.obj)|*.obj": label and pattern joined by the
            // dialog filter's pipe.
            return string.Format("{0} (*{1})|*{1}", fileType, ExtensionType);
        }

        /// <summary>
        /// Test if the input file is supported by this plugin 
        /// </summary>
        /// <param name="fileName">Input file path to test</param>
        /// <returns>True if match, False if the input file is not supproted</returns>
        public bool TestFile(string fileName)
        {
            // Lower-casing makes "MODEL.OBJ" match; a file with no extension gives "" and so never
            // matches.
            if (System.IO.Path.GetExtension(fileName).ToLower().Equals(ExtensionType))
                return true;
            return false;
        }

        /// <summary>
        /// Get expected options command line tag name. The command line will have -$tag TagValue
        /// </summary>
        /// <returns>Attribute name string, usually the same as plugin's name</returns>
        public string GetOptionsTagName()
        {
            return "OBJ Export";
        }
        
        /// <summary>
        /// Get the file name of the helper application
        /// This will allow Mesh Viewer to find out where the helper application is located at
        /// </summary>
        /// <returns>Filename of helper application</returns>
        public string GetHelperApplicationName()
        {
            return "ExportOBJ.exe"; 
        }

        /// <summary>
        /// Conversion options UI; this plugin has no options
        /// </summary>
        /// <param name="window">Main window interface</param>
        /// <param name="DefaultOptions">Current options settings</param>
        public void ShowOptions(Window window, String DefaultOptions)
        {
        }

        /// <summary>
        /// Get XML encoded options string
        /// </summary>
        /// <returns>XML format options string</returns>
        public string WriteXMLOptions()
        {
            // An empty string, since this plugin has no options to encode.
            return "";
        }

        #endregion

        /// <summary>
        /// Returns null only when setting Source throws, for example when no resource exists for
        /// the language; the caller then falls back to "en". If the URI cannot be built, an empty
        /// dictionary is returned, so no fallback happens and the default label is used.
        /// </summary>
        private ResourceDictionary TryToLoadResoures(string ResourceLang)
        {
            ResourceDictionary newResourceDict = new ResourceDictionary();
            try
            {                                
                Uri rUri;
                if (Uri.TryCreate(String.Format("/ExportOBJUI;Component/Resources/Resource-en-OBJ-Exp.{0}.xaml", ResourceLang),
                                                UriKind.Relative, out rUri))
                {
                    // Setting Source loads the XAML at once, so a missing resource throws here and
                    // is caught below.
                    newResourceDict.Source = rUri;
                }                  
                return newResourceDict;
            }
            catch
            {
            }
            return null;
        }
    }
}
