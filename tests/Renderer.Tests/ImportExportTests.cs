using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using AlhenaUINet.Wrapper;
using WCPlugins.Plugins;
using Xunit;

namespace Renderer.Tests
{
    // The main program's import and export, as AppManager joins them: the plug-in's helper program,
    // run by PluginManager from the built Plugins folder, converts the file, and the engine opens
    // the document it wrote; a saved document is exported the same way.
    [Collection("Engine")]
    public class ImportExportTests
    {
        public ImportExportTests(StartedEngine inStarted)
        {
        }

        /// <summary>
        /// A plug-in as PluginManager calls it, by name. The real ones can't be created under Mono
        /// (their classes hold WPF fields); this one answers with ImportOBJUI's and ExportOBJUI's
        /// helper names and tags. RunHelper looks in Plugins beside the program, which under the
        /// test host is the SDK's folder: the helper is named with the Plugins folder that the
        /// build copied beside the tests (Path.Combine keeps a full path).
        /// </summary>
        public class HelperPlugin
        {
            private readonly string _Helper;
            private readonly string _Tag;

            public HelperPlugin(string Helper, string Tag)
            {
                _Helper = Helper;
                _Tag = Tag;
            }

            public string GetHelperApplicationName() { return _Helper; }
            public string GetOptionsTagName() { return _Tag; }
        }

        private static PluginObject Plugin(string Helper, string Tag)
        {
            HelperPlugin Plugin = new HelperPlugin(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins", Helper), Tag);
            return new PluginObject(Plugin, Plugin.GetType());
        }

        [Fact]
        public void AnOBJFileIsImportedIntoADocumentWithItsObjectsAndExportedBackAndAMissingFileIsRefused()
        {
            string Folder = Path.Combine(Path.GetTempPath(), "RendererImport_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Engine E = Engine.Instance;
            PluginManager Manager = new PluginManager();
            PluginObject Import = Plugin("ImportOBJ.exe", "OBJ Import");
            List<string> Objects = new List<string>();
            ObjectMgr.OnAddObjectItemHandler Added = Item => Objects.Add(Item.Name);
            string Before = Path.Combine(Folder, "Before.atl");
            Assert.True(E.WDocument.SaveAs(Before));
            try
            {
                string Source = Path.Combine(Folder, "House.obj");
                File.WriteAllLines(Source, new[] { "o Chair", "v 0 0 0", "v 1 0 0", "v 0 1 0", "f 1 2 3", "g Table", "f 1 2 3" });
                // The options as ImportOBJUI.WriteXMLOptions writes them.
                StringWriter Options = new StringWriter();
                new XmlSerializer(typeof(WCImportOptions)).Serialize(Options, new WCImportOptions());

                string Converted = Path.Combine(Folder, "House.atl");
                Assert.True(Manager.RunHelper(Import, Source, Converted, Options.ToString()));
                E.WObjectMgr.OnAddObjectItem += Added;
                Assert.True(E.WDocument.Open(Converted));
                E.WObjectMgr.OnAddObjectItem -= Added;
                Assert.Equal(new[] { "Chair", "Table" }, Objects);

                string Saved = Path.Combine(Folder, "Saved.atl");
                string Exported = Path.Combine(Folder, "Saved.obj");
                Assert.True(E.WDocument.SaveAs(Saved));
                Assert.True(Manager.RunHelper(Plugin("ExportOBJ.exe", "OBJ Export"), Saved, Exported, string.Empty));
                Assert.Equal(new[] { "o Chair", "o Table" }, File.ReadAllLines(Exported));

                string Missing = Path.Combine(Folder, "Missing.atl");
                Assert.False(Manager.RunHelper(Import, Path.Combine(Folder, "Missing.obj"), Missing, Options.ToString()));
                Assert.False(File.Exists(Missing));
            }
            finally
            {
                E.WObjectMgr.OnAddObjectItem -= Added;
                E.WDocument.Open(Before);
                E.WDocument.Close();
                Directory.Delete(Folder, true);
            }
        }
    }
}
