/*
 * View model for the store window; it declares no members beyond what VMBase provides.
 */
using System.Windows;

using WindowsStyle.Commands;
using WindowsStyle.Tools;

using AlhenaUINet.Wrapper;
using AlhenaUINet.ViewModel.Containers;

namespace AlhenaUINet.ViewModel.Windows
{
    public class VMWindowStore : VMBase
    {
        #region Constructors
        #endregion
    }
}
