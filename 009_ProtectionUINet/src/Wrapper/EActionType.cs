/*
 * Enum of two action kinds: a modal window opening and closing.
 */
namespace ProtectionUINet.Wrapper
{
    public enum EActionType
    {
        ModalWindowOpen,
        ModalWindowClose
    }
}
