namespace ConverterUINet.Wrapper
{
    /// <summary>
    /// Messages of the program: a modal window opened or closed, and views to refresh once a
    /// conversion has ended.
    /// </summary>
    public enum EActionType
    {
        ModalWindowOpen,
        ModalWindowClose,
        Refresh
    }
}
