/*
 * Shortcut binding: primary and secondary keys plus a method named by string.
 */
namespace WindowsStyle.Tools
{
    public interface IAppShortcut
    {
        ShortcutKey Primary { get; set; }
        ShortcutKey Secondary { get; set; }
        string Method { get; set; }
    }
}
