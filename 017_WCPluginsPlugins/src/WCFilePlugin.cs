/*
 * Extends WCPlugin with two contracts: file plugins report extensions, test files, set a language
 * and show an options window that returns XML; renderers name a helper DLL.
 */
using System;
using System.Windows;

namespace WCPlugins.Plugins
{
    public interface WCFilePlugin : WCPlugin
    {
        String GetExtensions();
        String GetExtensionsType();
        void SetLanguage(String LangType);
        Boolean TestFile(String fileName);
        String GetOptionsTagName();
        String GetHelperApplicationName();
        void ShowOptions(Window window, String DefaultOptions);
        String WriteXMLOptions();
    }

    public interface WCRendererPlugin : WCPlugin
    {
        String GetHelperDllName();
    }
}
