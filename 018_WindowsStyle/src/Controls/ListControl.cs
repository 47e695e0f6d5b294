namespace WindowsStyle.Controls
{
    /// <summary>
    /// Base of the list views shown beside the inspectors.
    /// </summary>
    public class ListControl : NotifierControl
    {
    }
}
