using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using AlhenaUINet.ViewModel.InspectorsLists;
using AlhenaUINet.ViewModel.Items;

namespace AlhenaUINet.View.Behavior
{
    /// <summary>
    /// The context menu of a list: a right click on an item makes it the list's ClickedItem and
    /// runs its RightClic command, whose engine menu fills ContextItems, which the element's
    /// ContextMenu shows.
    /// </summary>
    public class ListContextMenu
    {
        public static readonly DependencyProperty EnabledProperty =
            DependencyProperty.RegisterAttached("Enabled", typeof(bool), typeof(ListContextMenu),
            new UIPropertyMetadata(false, new PropertyChangedCallback(EnabledChanged)));
        public static bool GetEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(EnabledProperty);
        }
        public static void SetEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(EnabledProperty, value);
        }

        static void EnabledChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement Element = (FrameworkElement)sender;
            Element.ContextMenuOpening -= Element_ContextMenuOpening;
            if ((bool)e.NewValue)
                Element.ContextMenuOpening += Element_ContextMenuOpening;
        }

        static void Element_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            object Context = ((FrameworkElement)sender).DataContext;
            if (Context is ObjectDataProvider)
                Context = ((ObjectDataProvider)Context).Data;
            VMBaseList List = Context as VMBaseList;
            FrameworkElement Clicked = e.OriginalSource as FrameworkElement;
            BaseListItem Item = Clicked != null ? Clicked.DataContext as BaseListItem : null;
            // Outside an item there is no menu.
            if (List == null || Item == null)
            {
                e.Handled = true;
                return;
            }
            List.ClickedItem = Item;
            List.RightClic.Execute(null);
        }
    }
}
