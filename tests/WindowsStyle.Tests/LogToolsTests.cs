/*
 * Checks that LogTools.Write adds one line per message to the file named by the static
 * LogTools.FilePath, ending in the bracketed level and the text.
 */
using System.IO;
using WindowsStyle.Tools;
using Xunit;

namespace WindowsStyle.Tests
{
    public class LogToolsTests
    {
        [Fact]
        public void EachMessageIsAddedAsALineWithItsLevel()
        {
            // FilePath is static, so the old value is kept and restored in finally for whatever
            // else logs in the test run.
            string Saved = LogTools.FilePath;
            string Log = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".log");
            LogTools.FilePath = Log;
            try
            {
                // As the gallery and the start of the main program write them.
                LogTools.Write("Feed unreachable", LogTools.LogLevel.Warning);
                // No level is passed here; the assertion below expects this case to be written as
                // "[INFO]".
                LogTools.Write("Show the MainWindow DONE");

                // Two writes must give exactly two lines, in call order.
                string[] Lines = File.ReadAllLines(Log);
                Assert.Equal(2, Lines.Length);
                Assert.EndsWith("[Warning] Feed unreachable", Lines[0]);
                Assert.EndsWith("[INFO] Show the MainWindow DONE", Lines[1]);
            }
            finally
            {
                LogTools.FilePath = Saved;
                File.Delete(Log);
            }
        }
    }
}
