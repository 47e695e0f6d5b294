namespace WindowsStyle.Controls
{
    /// <summary>
    /// Base of the inspector views, shown one at a time in the inspector area.
    /// </summary>
    public class BaseInspector : NotifierControl
    {
    }
}
