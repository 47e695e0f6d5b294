using System;
using System.IO;
using System.Linq;
using AlhenaUINet.Wrapper;
using ePluginType = WCPlugins.Plugins.ePluginType;
using ProgramPluginType = AlhenaUINet.Wrapper.ePluginType;
using Xunit;

namespace AlhenaUINet.Tests
{
    /// <summary>
    /// The plug-in manager over plug-ins given as the program holds them, PluginObjects called by
    /// name. The seven real plug-ins (007-014) can't be created here: each has a field of a WPF type
    /// (ResourceDictionary, its options UserControl), and Mono has no PresentationFramework, so
    /// loading their classes fails; these plug-ins answer as those do.
    /// </summary>
    public class PluginManagerTests
    {
        /// <summary>
        /// A file plug-in as the manager sees one: its kind, its filter, and the files it takes
        /// (by extension, as the real ones test them).
        /// </summary>
        public class FilePlugin
        {
            private readonly ePluginType _Type;
            private readonly string _Label;
            private readonly string _Extensions;

            public FilePlugin(ePluginType Type, string Label, string Extensions)
            {
                _Type = Type;
                _Label = Label;
                _Extensions = Extensions;
            }

            public ePluginType GetPluginType() { return _Type; }
            public string GetExtensions() { return _Label + " (" + _Extensions.Replace(".", "*.") + ")|" + _Extensions.Replace(".", "*."); }
            public bool TestFile(string fileName) { return _Extensions.Split(';').Contains(Path.GetExtension(fileName).ToLower()); }
        }

        private static PluginObject Plugin(ePluginType Type, string Label, string Extensions)
        {
            FilePlugin Plugin = new FilePlugin(Type, Label, Extensions);
            return new PluginObject(Plugin, Plugin.GetType());
        }

        private readonly PluginObject _ObjExport = Plugin(ePluginType.kFileExport, "OBJ files", ".obj");
        private readonly PluginObject _ObjImport = Plugin(ePluginType.kFileImport, "OBJ files", ".obj");
        private readonly PluginObject _DwgImport = Plugin(ePluginType.kFileImport, "DWG/DXF files", ".dwg;.dxf");

        private PluginManager Loaded()
        {
            PluginManager Manager = new PluginManager();
            Assert.True(Manager.Add(_ObjExport));
            Assert.True(Manager.Add(_ObjImport));
            Assert.True(Manager.Add(_DwgImport));
            return Manager;
        }

        [Fact]
        public void TheImporterThatTakesTheFileIsPicked()
        {
            PluginManager Manager = Loaded();

            Assert.Same(_ObjImport, Manager.GetPlugin(ProgramPluginType.kFileImport, "a.obj"));
            Assert.Same(_DwgImport, Manager.GetPlugin(ProgramPluginType.kFileImport, "b.DWG"));
            Assert.Same(_ObjExport, Manager.GetPlugin(ProgramPluginType.kFileExport, "a.obj"));
            Assert.Null(Manager.GetPlugin(ProgramPluginType.kFileExport, "b.dwg"));
        }

        [Fact]
        public void TheOpenFilterJoinsTheImportersOnlyAndARendererPluginIsLeftOut()
        {
            PluginManager Manager = Loaded();
            Assert.False(Manager.Add(Plugin(ePluginType.kRenderer, "Renderer", ".rnd")));

            Assert.Equal("OBJ files (*.obj)|*.obj|DWG/DXF files (*.dwg;*.dxf)|*.dwg;*.dxf", Manager.GetFilter(ProgramPluginType.kFileImport));
            Assert.Equal("OBJ files (*.obj)|*.obj", Manager.GetFilter(ProgramPluginType.kFileExport));
        }
    }
}
