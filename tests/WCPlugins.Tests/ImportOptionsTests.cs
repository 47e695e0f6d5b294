using System.IO;
using WCPlugins.Plugins;
using Xunit;

namespace WCPlugins.Tests
{
    public class ImportOptionsTests
    {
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
            MemoryStream Stream = new MemoryStream();
            Saved.SerializeTo(Stream);
            Stream.Position = 0;

            WCImportOptions Loaded = new WCImportOptions();
            Loaded.DeSerializeFrom(Stream);

            Assert.Equal(1.5, Loaded.mTranslationX);
            Assert.Equal(-2, Loaded.mTranslationZ);
            Assert.True(Loaded.mConvertFromYUpAxis);
            Assert.False(Loaded.mNotConvertFromYUpAxis);
            Assert.False(Loaded.mConvertLights);
            Assert.Equal(0.5, Loaded.mScaleFactor);
            Assert.Equal(3, Loaded.mUnitType);
        }

        [Fact]
        public void AnUnknownUnitFactorLeavesTheUnitTypeUnchanged()
        {
            WCImportOptions Options = new WCImportOptions();
            Options.mUnitType = 4;

            Options.mTrueUnitType = 12.0;

            Assert.Equal(4, Options.mUnitType);
            Assert.Equal(2.54, Options.mTrueUnitType);
        }
    }
}
