// Namespaces that a first-commit `using` names and that hold nothing this assembly uses. A
// namespace declared empty in WindowsStyle is not seen from here, so it is declared here.
namespace WindowsStyle.Resources { }
