using System.IO;
using System.Text;
using System.Xml.Serialization;
using WCPlugins.Plugins;
using Xunit;

namespace WCPlugins.Tests
{
    public class ImportOptionsTests
    {
        // The import plug-ins can't be loaded under Mono (their classes hold WPF fields): the text
        // is written as their WriteXMLOptions writes it and read back as their ShowOptions reads
        // it, through the options class they share.
        [Fact]
        public void OptionsWrittenAndReadBackKeepTranslationFlagsAndUnits()
        {
            WCImportOptions Saved = new WCImportOptions();
            Saved.mTranslationX = 1.5;
            Saved.mTranslationZ = -2;
            Saved.mConvertFromYUpAxis = true;
            Saved.mConvertLights = false;
            Saved.mScaleFactor = 0.5;
            Saved.mUnitType = 3;
            StringWriter Text = new StringWriter();
            new XmlSerializer(Saved.GetType()).Serialize(Text, Saved);

            WCImportOptions Loaded = new WCImportOptions();
            Loaded.DeSerializeFrom(new MemoryStream(Encoding.Unicode.GetBytes(Text.ToString())));

            Assert.Equal(1.5, Loaded.mTranslationX);
            Assert.Equal(-2, Loaded.mTranslationZ);
            Assert.True(Loaded.mConvertFromYUpAxis);
            Assert.False(Loaded.mNotConvertFromYUpAxis);
            Assert.False(Loaded.mConvertLights);
            Assert.Equal(0.5, Loaded.mScaleFactor);
            Assert.Equal(3, Loaded.mUnitType);
        }
    }
}
