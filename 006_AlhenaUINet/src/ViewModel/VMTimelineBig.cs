/*
 * Stores an open flag for a timeline view model; its setter raises no change notification.
 */
namespace AlhenaUINet.ViewModel
{
    public class VMTimeLineBig : VMBase
    {
        public bool IsOpen
        {
            get { return _IsOpen; }
            set { _IsOpen = value; }
        }

        private bool _IsOpen;
    }
}
