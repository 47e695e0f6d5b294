/*
 * The root plugin interface: each plugin reports its kind as an ePluginType value.
 */
namespace WCPlugins.Plugins
{
    public interface WCPlugin
    {
        ePluginType GetPluginType();
    }

    public enum ePluginType
    {
        kUnknonw,
        kFileImport,
        kFileExport,
        kRenderer,
        kParticulesSystemInARealTimeRadiosityEngine
    }
}
