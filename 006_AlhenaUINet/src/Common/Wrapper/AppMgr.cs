/*
 * Gives static access to the AppManager and Engine singletons, and sends refresh requests as
 * EActionType messages through Messager, so callers never reference whoever handles them.
 */
using AlhenaUINet.Wrapper;
using Renderer;
using static WCTools.CatalogTool;
using WindowsStyle.EventCommunication;
using Common.ViewModel.Items;

namespace Common.Wrapper
{
    public static class AppMgr
    {
        /// <summary>
        /// Reads AppManager.Instance on every access instead of keeping its own copy.
        /// </summary>
        public static AppManager Instance
        {
            get
            {
                return AppManager.Instance;
            }
        }

        public static void RefreshCatalog()
        {
            Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.RefreshCatalog));
        }

        /// <summary>
        /// The collection travels as the message payload for the subscriber to read.
        /// </summary>
        public static void RefreshRecentFilesList(RecentFilesCollection collection)
        {
            Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.RefreshRecentFilesList,collection));
        }

        public static void RefreshPostCard()
        {
            Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.RefreshPostCard));
        }

        /// <summary>
        /// Forwards straight to Engine.Instance.
        /// </summary>
        public static string GetLocalizedSubCategoryName(WEMediaType inSubCategoryCode)
        {
            return Engine.Instance.GetLocalizedSubCategoryName(inSubCategoryCode);
        }
    }
}
