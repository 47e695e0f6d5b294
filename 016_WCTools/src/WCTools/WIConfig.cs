namespace WCTools
{
    /// <summary>
    /// The program's preferences as the engines see them; each program's PreferencesManager
    /// implements it and hands it to its engine through WManagedConfig.
    /// </summary>
    public interface WIConfig
    {
    }
}
