namespace BatchUINet.Wrapper
{
    /// <summary>
    /// Messages of the batch program: a modal window opened or closed, and the render progress
    /// shown on the taskbar (a TaskbarItemProgressState, and a boxed float in percent).
    /// </summary>
    public enum EActionType
    {
        ModalWindowOpen,
        ModalWindowClose,
        TaskbarItemProgressState,
        TaskbarItemProgressValue
    }
}
