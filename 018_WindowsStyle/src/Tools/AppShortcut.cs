namespace WindowsStyle.Tools
{
    /// <summary>
    /// A program's shortcut: its group, two key combinations and the name of the method it calls.
    /// </summary>
    public class AppShortcut<T> : IAppShortcut
    {
        public T Group { get; set; }
        public ShortcutKey Primary { get; set; }
        public ShortcutKey Secondary { get; set; }
        public string Method { get; set; }

        public AppShortcut(T Group, ShortcutKey Primary, ShortcutKey Secondary, string Method)
        {
            this.Group = Group;
            this.Primary = Primary;
            this.Secondary = Secondary;
            this.Method = Method;
        }
    }
}
