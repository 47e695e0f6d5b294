/*
 * Declares a view model deriving from VMBase with no members.
 */
using Renderer;
using WindowsStyle;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.Windows
{
	public class VMWindowUploadToTwinlinker : VMBase
	{
	}
}
