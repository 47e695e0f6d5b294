// Stand-in for the outside converters that the import/export plug-ins (007-014) run as their helper
// programs (GetHelperApplicationName: ImportOBJ.exe, ImportDWF.exe, Import3DS.exe, ImportDWG.exe,
// ExportOBJ.exe, ExportDWF.exe, ExportSKP.exe), which can't be had. The build copies this one
// program into the main program's Plugins folder under each of those names; the name it runs under
// says what it does. PluginManager.RunHelper runs it as "source" "destination" -"Tag" "options".
// Import writes at the destination an object file that the render-engine stand-in opens as a
// document (stubs/RenderEngine/SceneObjectFile.cs: its objects in a layer named after the file),
// holding one object for each object or group that a text source names (OBJ "o"/"g" lines), else
// one object named after the file. Export reads the document given as source and writes one "o" line per object of it, the
// same list for OBJ, DWF and SKP. No geometry is read or written, so the options (the plug-in's
// WriteXMLOptions: a scale, units, axes) have nothing to act on and are left. A missing or
// unreadable source ends with 1 and writes nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

namespace PluginHelper
{
    public static class Program
    {
        // LayerData.WEListItemType.eObject, as the document's items give it.
        private const string ObjectType = "1";

        public static int Main(string[] Args)
        {
            if (Args.Length < 2)
            {
                Console.Error.WriteLine("Usage: \"source\" \"destination\" -\"Tag\" \"options\"");
                return 1;
            }
            bool Import = Path.GetFileName(Assembly.GetEntryAssembly().Location).StartsWith("Import", StringComparison.OrdinalIgnoreCase);
            try
            {
                if (Import)
                {
                    WriteDocument(Args[1], ReadNames(Args[0]));
                    return 0;
                }
                List<string> Objects = ReadObjects(Args[0]);
                if (Objects == null)
                {
                    Console.Error.WriteLine("Not a document: " + Args[0]);
                    return 1;
                }
                File.WriteAllLines(Args[1], Objects.ConvertAll(Name => "o " + Name));
                return 0;
            }
            catch (Exception E) when (E is IOException || E is UnauthorizedAccessException || E is ArgumentException || E is NotSupportedException || E is XmlException)
            {
                Console.Error.WriteLine(E.Message);
                return 1;
            }
        }

        /// <summary>
        /// The objects and groups that the source's "o" and "g" lines name, each once; the file's
        /// own name when it names none or is no text (it holds a zero byte).
        /// </summary>
        private static List<string> ReadNames(string Source)
        {
            byte[] Bytes = File.ReadAllBytes(Source);
            List<string> Names = new List<string>();
            if (Array.IndexOf(Bytes, (byte)0) < 0)
            {
                using (StreamReader Reader = new StreamReader(new MemoryStream(Bytes), Encoding.UTF8, true))
                {
                    for (string Line = Reader.ReadLine(); Line != null; Line = Reader.ReadLine())
                    {
                        Line = Line.Trim();
                        string Name = Line.Length > 2 && (Line[0] == 'o' || Line[0] == 'g') && char.IsWhiteSpace(Line[1]) ? Line.Substring(2).Trim() : string.Empty;
                        if (Name.Length > 0 && !Names.Contains(Name)) { Names.Add(Name); }
                    }
                }
            }
            if (Names.Count == 0) { Names.Add(Path.GetFileNameWithoutExtension(Source)); }
            return Names;
        }

        /// <summary>
        /// An object file of the render-engine stand-in (the one Document.ExportAsObject writes),
        /// which it opens as a document: a part for each object, in a layer named after the file.
        /// </summary>
        private static void WriteDocument(string Destination, List<string> Names)
        {
            XmlDocument File = new XmlDocument();
            XmlElement Root = File.CreateElement("Object");
            File.AppendChild(Root);
            foreach (string Name in Names)
            {
                XmlElement Part = File.CreateElement("Part");
                Part.SetAttribute("Name", Name);
                Root.AppendChild(Part);
            }
            File.Save(Destination);
        }

        /// <summary>
        /// The names of the objects of a saved document, in its order; null when the file is not
        /// a document.
        /// </summary>
        private static List<string> ReadObjects(string Source)
        {
            XmlDocument File = new XmlDocument();
            using (FileStream Stream = System.IO.File.OpenRead(Source))
            {
                File.Load(Stream);
            }
            if (File.DocumentElement == null || File.DocumentElement.Name != "Document") { return null; }
            List<string> Names = new List<string>();
            foreach (XmlElement List in File.DocumentElement.GetElementsByTagName("List"))
            {
                if (List.GetAttribute("Kind") != "eObjects") { continue; }
                foreach (XmlElement Node in List.GetElementsByTagName("Item"))
                {
                    if (Node.GetAttribute("Type") == ObjectType) { Names.Add(Node.GetAttribute("Name")); }
                }
            }
            return Names;
        }
    }
}
