/*
 * Checks RegEditTools against a test key under HKEY_CURRENT_USER. It covers opening subkeys,
 * checking that a key exists, writing and reading a value, copying values from one key to another,
 * and removing a value. The whole test tree is deleted at the end.
 */
using Microsoft.Win32;
using WindowsStyle.Tools;
using Xunit;

namespace WindowsStyle.Tests
{
    public class RegEditToolsTests
    {
        [Fact]
        public void AValueIsWrittenReadBackCopiedAndRemoved()
        {
            RegEditTools Root = new RegEditTools(RegistryHive.CurrentUser, @"Software\RegEditToolsTests");
            // KeyExist returns true below, so OpenKey leaves "Preferences" existing under Root.
            RegEditTools Preferences = Root.OpenKey("Preferences");

            Assert.True(Root.KeyExist("Preferences"));
            Assert.False(Root.KeyExist("Missing"));
            Assert.True(Preferences.SetValue("Language", "fr"));
            bool Exist;
            // The out flag separates a missing value from a stored one; both checks are repeated
            // after the value is removed.
            Assert.Equal("fr", Preferences.GetValue("Language", out Exist));
            Assert.True(Exist);
            // Location ends with the full subkey path, including the root key's path.
            Assert.EndsWith(@"Software\RegEditToolsTests\Preferences", Preferences.Location);

            RegEditTools Copy = Root.OpenKey("Copy");
            Preferences.CopyTo(Copy);
            // After CopyTo, the copy's values can be read by name through the dictionary that
            // GetAllValues returns.
            Assert.Equal("fr", Copy.GetAllValues()["Language"]);

            Assert.True(Preferences.RemoveValue("Language"));
            Assert.Null(Preferences.GetValue("Language", out Exist));
            Assert.False(Exist);
            // The test tree is removed together with all its subkeys.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\RegEditToolsTests");
        }
    }
}
