using System;
using System.Collections.Generic;
using System.Diagnostics;
using Melravan.Alhena;

namespace Renderer
{
    /// <summary>
    /// Thumbnail entry; Image holds raw bytes whose layout is described by Width and Height.
    /// </summary>
    public class ThumbnailNode : BaseNode
    {
        private byte[] _image;
        public byte[] Image
        {
            [DebuggerHidden]
            get { return _image; }
            [DebuggerHidden]
            set { _image = value; }
        }

        private Int32 _height;
        public Int32 Height
        {
            [DebuggerHidden]
            get { return _height; }
            [DebuggerHidden]
            set { _height = value; }
        }
        private Int32 _width;
        public Int32 Width
        {
            [DebuggerHidden]
            get { return _width; }
            [DebuggerHidden]
            set { _width = value; }
        }


        private RenderParamData.WERendererType _rendererType;
        public RenderParamData.WERendererType RendererType
        {
            [DebuggerHidden]
            get { return _rendererType; }
            [DebuggerHidden]
            set { _rendererType = value; }
        }
    }
    public partial class ThumbnailMgr
    {
        /// <summary>
        /// Order in which the inspector list is shown.
        /// </summary>
        public enum WEListOrder
        {
            kStandard,
            kAlphabetical,
            kObjectDefinition
        };

        public delegate void OnCollapseAllHandler();
        /// <event_description>
        /// Event that collapse all tree element in the model.
        /// </event_description>
        unsafe public event OnCollapseAllHandler OnCollapseAll;
        /// <summary>
        /// Emit event OnCollapseAll.
        /// </summary>
        unsafe public void CollapseAll()
        {
            if (OnCollapseAll != null)
                OnCollapseAll();
        }

        public delegate void OnThumbnailRefreshListHandler(List<ThumbnailNode> List);
        /// <event_description>
        /// Event that tell the model a msg has to refresh all list. Pass a ThumbnailNode list
        /// </event_description>
        unsafe public event OnThumbnailRefreshListHandler OnThumbnailRefreshList;

        /// <summary>
        /// Emit event OnThumbnailRefreshList. Pass the full list of thumbnails to update
        /// </summary>
        unsafe public void ThumbnailRefreshList()
        {
            // The list is cleared after handlers return, so a subscriber that needs the nodes
            // later must copy them, not keep the reference. List<T> does not implement
            // IDisposable, so the Dispose branch never runs.
            List<ThumbnailNode> List = BuildList();
            if (OnThumbnailRefreshList != null)
                OnThumbnailRefreshList(List);
            List.Clear();
            IDisposable disposable = List as IDisposable;
            if (disposable != null)
                disposable.Dispose();
        }

        public delegate void OnThumbnailRefreshItemHandler(ThumbnailNode Item);
        /// <event_description>
        /// Event that tell the model a msg has to refresh an item. Pass a Thumbnail.
        /// </event_description>
        unsafe public event OnThumbnailRefreshItemHandler OnThumbnailRefreshItem;
        /// <summary>
        /// Emit event OnThumbnailRefreshItem
        /// </summary>
        unsafe public void ThumbnailRefreshItem(XCViewInfoForList* InItem, XCInspector.EInspectorKind inspectorKind)
        {
            // Items meant for a different inspector kind are ignored, so each manager only
            // forwards its own list.
            if (inspectorKind == this.InspectorKind)
            {
                // Converted only after the kind matches, so no conversion work is done for other
                // inspectors.
                ThumbnailNode Item = ConvertXCViewToThumbnail(InItem);
                if (OnThumbnailRefreshItem != null)
                    OnThumbnailRefreshItem(Item);
            }
        }
        /// <summary>
        /// No emitter for this event appears in this class.
        /// </summary>
        public delegate void OnThumbnailRefreshSelectedHandler(Int32 Index);
        /// <event_description>
        /// Event that tell the model a msg has to refresh the selection. Pass an index.
        /// </event_description>
        unsafe public event OnThumbnailRefreshSelectedHandler OnThumbnailRefreshSelected;

        public delegate void OnThumbnailUpdateHandler();
        /// <event_description>
        /// Event that update thumbnails of inspector list
        /// </event_description>
        unsafe public event OnThumbnailUpdateHandler OnThumbnailUpdate;
        /// <summary>
        /// Emit event OnThumbnailUpdate.
        /// </summary>
        unsafe public void ThumbnailUpdate()
        {
            if (OnThumbnailUpdate != null)
                OnThumbnailUpdate();
        }

        #region attributes
        private XCInspector.EInspectorKind InspectorKind;
        #endregion
    }

}
