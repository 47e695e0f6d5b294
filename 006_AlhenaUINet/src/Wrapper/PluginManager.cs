using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using WCTools;
using WindowsStyle.Tools;

namespace AlhenaUINet.Wrapper
{
    /// <summary>
    /// The import/export plug-ins (WCPlugins.Plugins.WCFilePlugin) found in the plug-ins folder
    /// beside the program. A plug-in is held as a PluginObject and called by name; it says whether
    /// it imports or exports (GetPluginType), gives its filter (GetExtensions), recognises its files
    /// (TestFile), shows its options (ShowOptions) and names the helper program that converts the
    /// file, to which its options (WriteXMLOptions) are passed. The program's own file kinds are in
    /// PluginManager.Files.cs.
    /// </summary>
    public partial class PluginManager
    {
        #region Plug-ins
        private const string _PluginsFolderName = "Plugins";

        private readonly List<PluginObject> _ImportPlugins = new List<PluginObject>();
        private readonly List<PluginObject> _ExportPlugins = new List<PluginObject>();

        /// <summary>
        /// The "Plugins" folder beside the program, where the build copies the plug-ins.
        /// </summary>
        public static string GetPluginsFolder()
        {
            return Helpers.GetApplicationPath(_PluginsFolderName);
        }

        /// <summary>
        /// Creates every file plug-in of the folder's assemblies, sets its language and adds it.
        /// An assembly or a plug-in that can't be loaded or created is left out (and logged).
        /// Returns how many were added.
        /// </summary>
        public int Load(string Folder, string Language)
        {
            int Count = 0;
            if (!Directory.Exists(Folder))
                return Count;

            foreach (string File in Directory.GetFiles(Folder, "*.dll"))
            {
                Type[] Types;
                try
                {
                    Types = Assembly.LoadFrom(File).GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    Types = e.Types;
                }
                catch (Exception e)
                {
                    LogTools.Write(string.Format("Plug-in {0}: {1}", File, e.Message), LogTools.LogLevel.ERROR);
                    continue;
                }

                foreach (Type PluginType in Types)
                {
                    try
                    {
                        if (PluginType == null || !PluginType.IsClass || PluginType.IsAbstract || PluginType.GetInterface(typeof(WCPlugins.Plugins.WCFilePlugin).FullName) == null)
                            continue;

                        PluginObject Plugin = new PluginObject(Activator.CreateInstance(PluginType), PluginType);
                        Plugin.Invoke("SetLanguage", new object[] { Language });
                        if (Add(Plugin))
                            Count++;
                    }
                    catch (Exception e)
                    {
                        LogTools.Write(string.Format("Plug-in {0}: {1}", PluginType, e.Message), LogTools.LogLevel.ERROR);
                    }
                }
            }
            return Count;
        }

        /// <summary>
        /// Files the plug-in among the importers or the exporters, as its GetPluginType says; any
        /// other kind is not added.
        /// </summary>
        public bool Add(PluginObject Plugin)
        {
            switch ((ePluginType)System.Convert.ToInt32(Plugin.Invoke("GetPluginType", null)))
            {
                case ePluginType.kFileImport:
                    _ImportPlugins.Add(Plugin);
                    return true;
                case ePluginType.kFileExport:
                    _ExportPlugins.Add(Plugin);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The importers' or the exporters' filters, joined into one dialog filter.
        /// </summary>
        public string GetFilter(ePluginType Type)
        {
            List<string> Filters = new List<string>();
            foreach (PluginObject Plugin in GetPlugins(Type))
            {
                string Filter = Plugin.Invoke<string>("GetExtensions", null);
                if (!string.IsNullOrEmpty(Filter))
                    Filters.Add(Filter);
            }
            return string.Join("|", Filters.ToArray());
        }

        /// <summary>
        /// The first importer or exporter that takes this file; null when none does.
        /// </summary>
        public PluginObject GetPlugin(ePluginType Type, string FileName)
        {
            foreach (PluginObject Plugin in GetPlugins(Type))
            {
                if (true.Equals(Plugin.Invoke("TestFile", new object[] { FileName })))
                    return Plugin;
            }
            return null;
        }

        /// <summary>
        /// Shows the plug-in's options in a dialog, starting from DefaultOptions, and returns the
        /// options chosen; null when the user cancels. A plug-in without options shows nothing and
        /// gives its options at once.
        /// </summary>
        public string ShowOptions(PluginObject Plugin, string DefaultOptions)
        {
            Window OptionsWindow = new Window();
            OptionsWindow.Title = Plugin.Invoke<string>("GetOptionsTagName", null);
            OptionsWindow.SizeToContent = SizeToContent.WidthAndHeight;
            OptionsWindow.ResizeMode = ResizeMode.NoResize;
            OptionsWindow.ShowInTaskbar = false;
            OptionsWindow.Owner = Application.Current.MainWindow;
            OptionsWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Plugin.Invoke("ShowOptions", new object[] { OptionsWindow, DefaultOptions ?? string.Empty });

            // The plug-in's options panel closes the window with its own Import/Cancel buttons.
            if (OptionsWindow.Content != null && OptionsWindow.ShowDialog() != true)
                return null;
            return Plugin.Invoke<string>("WriteXMLOptions", null) ?? string.Empty;
        }

        /// <summary>
        /// Runs the plug-in's helper program (in the plug-ins folder) on the source file, to write
        /// the destination file, with the options after the plug-in's tag
        /// ("source" "destination" -"Tag" "Options"), and waits for it. False when the helper is
        /// missing, fails, or writes nothing.
        /// </summary>
        public bool RunHelper(PluginObject Plugin, string SourcePath, string DestinationPath, string Options)
        {
            string Helper = Path.Combine(GetPluginsFolder(), Plugin.Invoke<string>("GetHelperApplicationName", null));
            if (!File.Exists(Helper))
            {
                LogTools.Write(string.Format("Helper program not found: {0}", Helper), LogTools.LogLevel.ERROR);
                return false;
            }

            string Arguments = string.Format("\"{0}\" \"{1}\" -\"{2}\" \"{3}\"", SourcePath, DestinationPath,
                Plugin.Invoke<string>("GetOptionsTagName", null), (Options ?? string.Empty).Replace("\"", "\\\""));
            try
            {
                using (Process HelperProcess = Process.Start(new ProcessStartInfo(Helper, Arguments) { UseShellExecute = false }))
                {
                    HelperProcess.WaitForExit();
                    return HelperProcess.ExitCode == 0 && File.Exists(DestinationPath);
                }
            }
            catch (Exception e)
            {
                LogTools.Write(string.Format("Helper program {0}: {1}", Helper, e.Message), LogTools.LogLevel.ERROR);
                return false;
            }
        }

        private List<PluginObject> GetPlugins(ePluginType Type)
        {
            return Type == ePluginType.kFileImport ? _ImportPlugins : Type == ePluginType.kFileExport ? _ExportPlugins : new List<PluginObject>();
        }
        #endregion
    }
}
