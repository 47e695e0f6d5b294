/*
 * Contract for an RSS item that collects named string properties.
 */
namespace WindowsStyle.Tools
{
    public interface IRSSItem
    {
        void AddProperty(string Name, string Data);
    }
}
