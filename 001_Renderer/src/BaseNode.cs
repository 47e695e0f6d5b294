/*
 * Holds one node of a tree: a 64-bit ID, the parent's ID, a name, expand and select flags, a font
 * style and a list of child nodes. A node holds its children by reference but its parent only by
 * ID, so finding the parent takes a search by ID.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Renderer
{
    public class BaseNode
    {
        /// <summary>
        /// The first value, eFontWhiteBold, is what a new node has, since an unset enum field is
        /// zero.
        /// </summary>
        public enum WEFontColorAndStyle
        {
            eFontWhiteBold,
            eFontWhite,
            eFontBlackBold,
            eFontBlack,
            eFontGreyItalic
        };
        #region properties

        private WEFontColorAndStyle _fontColorAndStyle;
        public WEFontColorAndStyle mFontColorAndStyle
        {
            get { return _fontColorAndStyle; }
            set { _fontColorAndStyle = value; }
        }

        /// <summary>
        /// No check is made that IDs are unique or nonzero.
        /// </summary>
        private UInt64 _id;
        public UInt64 ID
        {
            [DebuggerHidden]
            get { return _id; }
            [DebuggerHidden]
            set { _id = value; }
        }
        private UInt64 _parentId;
        public UInt64 ParentID
        {
            [DebuggerHidden]
            get { return _parentId; }
            [DebuggerHidden]
            set { _parentId = value; }
        }

        private String _name;
        public String Name
        {
            [DebuggerHidden]
            get { return _name; }
            [DebuggerHidden]
            set { _name = value; }
        }

        private Boolean _isExpanded;
        public Boolean IsExpanded
        {
            [DebuggerHidden]
            get { return _isExpanded; }
            [DebuggerHidden]
            set { _isExpanded = value; }
        }


        private Boolean _isSelected;
        public Boolean IsSelected
        {
            [DebuggerHidden]
            get { return _isSelected; }
            [DebuggerHidden]
            set { _isSelected = value; }
        }

        /// <summary>
        /// Starts empty, so Children is non-null unless null is assigned through the setter.
        /// </summary>
        private List<BaseNode> _children = new List<BaseNode>();
        public List<BaseNode> Children
        {
            [DebuggerHidden]
            get { return _children; }
            [DebuggerHidden]
            set { _children = value; }
        }
        #endregion
    }
}
