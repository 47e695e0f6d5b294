using System;
using System.IO;
using System.Reflection;

namespace WindowsStyle.Tools
{
    /// <summary>
    /// Writes the program's log: one line per message, with its time and level, added to
    /// FilePath (by default the program's name + ".log" in the temporary folder).
    /// </summary>
    public static class LogTools
    {
        public enum LogLevel
        {
            INFO,
            Warning,
            ERROR
        }

        private static readonly object _Lock = new object();

        public static string FilePath { get; set; }

        static LogTools()
        {
            Assembly Entry = Assembly.GetEntryAssembly();
            string Name = Entry != null ? Entry.GetName().Name : "WindowsStyle";
            FilePath = Path.Combine(Path.GetTempPath(), Name + ".log");
        }

        public static void Write(string Message)
        {
            Write(Message, LogLevel.INFO);
        }

        public static void Write(string Message, LogLevel Level)
        {
            string Line = string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}{3}", DateTime.Now, Level, Message, Environment.NewLine);
            lock (_Lock)
            {
                // A log that can't be written must not stop the program.
                try
                {
                    File.AppendAllText(FilePath, Line);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
