/*
 * Contract for tree view items with selection and expansion flags, an index, children and a parent
 * link, plus an enum of selection modes.
 */
using System;
using System.Collections;
using System.Windows;

namespace WindowsStyle.Controls
{
    public interface IMultiTreeViewData
    {
        bool IsSelected { get; set; }
        bool IsExpanded { get; set; }
        int Index { get; set; }
        IList Items { get; }
        IMultiTreeViewData Child { get; }
        IMultiTreeViewData Parent { get; }

        IMultiTreeViewData Find(int SearchIndex);
    }

    public enum MultiTreeViewSelectionType { Single, Multiple, CtrlOnly, ShiftOnly }


}
