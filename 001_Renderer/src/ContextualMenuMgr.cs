/*
 * Turns a native menu item list into a managed tree of ContextMenuItem objects, hands that tree to
 * the user interface, and passes a chosen item's Id back to native code. The pointer overload of
 * ShowContextMenu converts the list first. It then gives the list to the stored Action delegate if
 * one is set, and otherwise to OnShowContextMenu subscribers. The list overload skips Action
 * entirely. SelectOption forwards an Id to native calls on Module1.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Renderer
{
    public class ContextMenuItem
    {
        /// <summary>
        /// A new item is a separator until Separator is set to false; Name, Id and the other flags
        /// keep their defaults (null, 0, false).
        /// </summary>
        public ContextMenuItem()
        {
            _separator = true;
        }
        
        /// <summary>
        /// Sub-items of this entry; starts empty rather than null.
        /// </summary>
        private List<ContextMenuItem> _children = new List<ContextMenuItem>();

        public List<ContextMenuItem> Children
        {
            [DebuggerHidden]
            get { return _children; }
            [DebuggerHidden]
            set { _children = value; }
        }

        private String _name;
        public String Name
        {
            [DebuggerHidden]
            get { return _name; }
            [DebuggerHidden]
            set { _name = value; }
        }

        private Int32 _id;
        public Int32 Id
        {
            [DebuggerHidden]
            get { return _id; }
            [DebuggerHidden]
            set { _id = value; }
        }

        private Boolean _isChecked;
        public Boolean IsChecked
        {
            [DebuggerHidden]
            get { return _isChecked; }
            [DebuggerHidden]
            set { _isChecked = value; }
        }

        private Boolean _isEnabled;
        public Boolean IsEnabled
        {
            [DebuggerHidden]
            get { return _isEnabled; }
            [DebuggerHidden]
            set { _isEnabled = value; }
        }

        private Boolean _separator;
        public Boolean Separator
        {
            [DebuggerHidden]
            get { return _separator; }
            [DebuggerHidden]
            set { _separator = value; }
        }


    }
    public partial class ContextualMenuMgr
    {
        /// <summary>
        /// WECommand and WEMenuItemOptions list the same seven kinds in the same order, so their
        /// numeric values match one for one.
        /// </summary>
        public enum WECommand
        {
            eActiveTextItem,
            eInactiveTextItem,
            eCheckedActiveTextItem,
            eCheckedInactiveTextItem,
            eSeparator,
            eStartSubMenu,
            eEndSubMenu
        }
        public enum WEMenuItemOptions
        {
            eActiveTextItem,
            eInactiveTextItem,
            eCheckedActiveTextItem,
            eCheckedInactiveTextItem,
            eSeparator,
            eStartSubMenu,
            eEndSubMenu
        }
        public enum WEContextualElementType
        {
            eTypeUndefined,
            eTypePerspectiveView,
            eTypeParallelView,
            eTypeInsertionView,
            eTypePanoramaV2View,
            eTypePanoramaV2Link,
            eTypeVRObjectView,
            eTypeSequenceView,
            eTypeLight,
            eTypeObjectLight,
            eTypeLightGroup,
            eTypeObjectLightGroup,
            eTypeShader,
            eTypeObject,
            eTypeHeliodon,
            eTypeTexture,
            eTypeLayer,
            eTypeObjectInLayerList,
            eTypeEditViewInLayerInspector,
            eTypeActivateViewInLayerInspector,
            eTypeControlPoint,
            eTypeControlPointDuplicatorPath,
            eTypeDisplayMode,
            eTypeAnimatedElement
        }
        public enum WEContextualLocation
        {
            eLocationUndefined,
            eLocationPreview,
            eLocationInspectorList,
            eLocation2DView
        }

        public delegate void ShowContextMenuHandler(List<ContextMenuItem> Menu);
        /// <event_description>
        /// Event that is raised when we want to show contextmenu
        /// </event_description>
        unsafe public event ShowContextMenuHandler OnShowContextMenu;
        /// <summary>
        /// Emit event OnShowContextMenu
        /// /!\ WARNING: don't forget destroy NativeMenuItemList* MenuList recursively after using this function !!
        /// </summary>


        unsafe public void ShowContextMenu(NativeMenuItemList* MenuList)
        {
            // Conversion happens before any listener check, so the native list is read even when
            // no one receives the result.
            List<ContextMenuItem> Menu = ConvertToMngContextMenu(MenuList);
            // A set Action takes priority, and OnShowContextMenu is then not raised. DynamicInvoke
            // checks the argument at run time, so Action must accept a single
            // List<ContextMenuItem>.
            if (this.Action != null)
                this.Action.DynamicInvoke(Menu);
            else if (OnShowContextMenu != null)
            {
                OnShowContextMenu(Menu);
            }
        }

        /// <summary>
        /// This managed overload raises only OnShowContextMenu and ignores Action, so the two
        /// overloads can reach different receivers.
        /// </summary>
        public void ShowContextMenu(List<ContextMenuItem> Menu)
        {
            if (OnShowContextMenu != null)
            {
                OnShowContextMenu(Menu);
            }
        }

        /// <summary>
        /// Passes Id on unchanged, with no range check, to the native call.
        /// </summary>
        unsafe public void SelectOption(Int32 Id)
        {
            Module1.bcao(Module1.bcaq(), Id);
        }

        #region attributes
        private unsafe XCContextualMenuManager* mgr;
        /// <summary>
        /// When non-null, this delegate receives converted menus in place of OnShowContextMenu
        /// subscribers.
        /// </summary>
        private System.Delegate Action;
        #endregion
    }

}
