namespace WCTools
{
    /// <summary>
    /// The program's folder of temporary files (TmpFolder.Path.cs).
    /// </summary>
    public partial class TmpFolder
    {
    }
}
