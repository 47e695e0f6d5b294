// Namespaces that the Common files linked from 006 name in a using and from which the converter
// uses nothing (RecentFile.cs: Renderer, the main program's engine, which the converter doesn't load).
namespace Renderer { }
