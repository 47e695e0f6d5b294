/*
 * A time-line view model that adds no members to VMBase.
 */
using WindowsStyle.Commands;
using Renderer;

namespace AlhenaUINet.ViewModel
{
    public class VMTimeLine : VMBase
    {
        public VMTimeLine()
        {

        }
    }
}
