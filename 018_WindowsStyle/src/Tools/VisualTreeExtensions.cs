using System.Windows;

namespace WindowsStyle.Tools
{
    /// <summary>
    /// XAMLTools' searches, called on the element itself.
    /// </summary>
    public static class VisualTreeExtensions
    {
        public static T FindInVisualTreeDown<T>(this DependencyObject Parent) where T : DependencyObject
        {
            return XAMLTools.FindInVisualTreeDown<T>(Parent);
        }
    }
}
