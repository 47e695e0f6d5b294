/*
 * Extends the favorites manager with events that ask the user interface to refresh its lists of
 * used, recent and selected items, and its lists of objects and shaders in the project. Each
 * Update method copies its event into a local and invokes it only when a handler is attached, so
 * with no UI subscribed these calls do nothing.
 */
namespace WCTools
{
    using System.Collections;
    using System.Runtime.InteropServices;

    public partial class WCCatalogManager : WCFavoritesManager
    {
        public event GetRandomItemForSpreadHandler UIGetRandomItemForSpread;

        public event GetCurrentItemsShownHandler UIGetCurrentItemsShown;

        public event UpdateAllUsedItemsHandler UIUpdateAllUsedItems;

        public event UpdateRecentItemsHandler UIUpdateRecentItems;

        public event UpdateSelectionItemsHandler UIUpdateSelectionItems;

        public event UpdateObjectsInProjectHandler UIUpdateObjectsInProject;

        public event UpdateShadersInProjectHandler UIUpdateShadersInProject;

        public void UpdateAllUsedItems()
        {
            // Reading the event once into a local means an unsubscribe between the null check and
            // the call cannot cause a null invocation.
            UpdateAllUsedItemsHandler handler = this.UIUpdateAllUsedItems;
            if (handler != null)
            {
                handler();
            }
        }

        public void UpdateRecentItems()
        {
            UpdateRecentItemsHandler handler = this.UIUpdateRecentItems;
            if (handler != null)
            {
                handler();
            }
        }

        public void UpdateSelectionItems()
        {
            UpdateSelectionItemsHandler handler = this.UIUpdateSelectionItems;
            if (handler != null)
            {
                handler();
            }
        }

        public void UpdateObjectsInProject()
        {
            UpdateObjectsInProjectHandler handler = this.UIUpdateObjectsInProject;
            if (handler != null)
            {
                handler();
            }
        }

        public void UpdateShadersInProject()
        {
            UpdateShadersInProjectHandler handler = this.UIUpdateShadersInProject;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// inIsSelected is marshalled as a single byte, and the returned ArrayList does not fix its
        /// item type.
        /// </summary>
        public delegate ArrayList GetCurrentItemsShownHandler([MarshalAs(UnmanagedType.U1)] bool inIsSelected);

        /// <summary>
        /// Handlers return the chosen item as a string; a null or empty result is passed back to
        /// the caller unchanged.
        /// </summary>
        public delegate string GetRandomItemForSpreadHandler();

        public delegate void UpdateAllUsedItemsHandler();

        public delegate void UpdateObjectsInProjectHandler();

        public delegate void UpdateRecentItemsHandler();

        public delegate void UpdateSelectionItemsHandler();

        public delegate void UpdateShadersInProjectHandler();
    }
}
