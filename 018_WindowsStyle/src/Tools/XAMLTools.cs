/*
 * Walks the WPF visual tree through VisualTreeHelper. It offers downward searches for a child or
 * descendant of a type, an upward search for the nearest ancestor of a type, and sideways searches
 * among siblings under the same Panel. The downward searches share one order: all direct children
 * of a node are checked before any of them is descended into, and the starting element is never
 * itself tested. A null result or -1 means nothing was found.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace WindowsStyle.Tools
{

    public static class XAMLTools
    {
        /// <summary>
        /// Récupère l'index d'un enfant dans le parent
        /// </summary>
        /// <param name="Parent">Parent</param>
        /// <param name="Ref">Le tag de l'enfant à rechercher</param>
        /// <returns>Index de l'enfant si trouvé sinon -1</returns>
        /// <remarks>https://stackoverflow.com/questions/4554206/how-to-get-the-index-of-a-dependencyobject</remarks>
        public static int GetIndexInVisualTree(DependencyObject Parent, DependencyObject Ref)
        {
            // The result is Ref's index among its own parent's children, not a depth or path: if
            // Ref is the second child of Parent's child B, the result is 1.
            if (Parent != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(Parent); i++)
                {
                    if (VisualTreeHelper.GetChild(Parent, i).Equals(Ref))
                        return i;
                }

                // Recurses into each child only after the whole level failed, so a match nearer
                // the top wins over a deeper one in an earlier branch.
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(Parent); i++)
                {
                    int CurrentParent = GetIndexInVisualTree(VisualTreeHelper.GetChild(Parent, i), Ref);
                    if (CurrentParent != -1)
                        return CurrentParent;
                }
            }
            return -1;
        }

        /// <summary>
        /// Find in the visual tree downward (Depth-first)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Parent"></param>
        /// <returns></returns>
        public static T FindInVisualTreeDown<T>(DependencyObject Parent) where T : DependencyObject
        {
            if (Parent != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(Parent); i++)
                {
                    DependencyObject NewParent = VisualTreeHelper.GetChild(Parent, i);
                    // A T among Parent's direct children is returned before any grandchild, even
                    // one in the first child's subtree.
                    if (NewParent is T)
                        return (T)NewParent;
                }

                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(Parent); i++)
                {
                    T CurrentParent = FindInVisualTreeDown<T>(VisualTreeHelper.GetChild(Parent, i));
                    if (CurrentParent != null)
                        return CurrentParent;
                }
            }
            return null;
        }

        /// <summary>
        /// Find in the visual tree downward (Depth-first)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Parent"></param>
        /// <param name="Index"></param>
        /// <returns></returns>
        public static T FindInVisualTreeDownAt<T>(DependencyObject Parent, int Index) where T : DependencyObject
        {
            // The counter restarts at 0 in each recursive call, so Index is a position among
            // same-type siblings. Index 1 returns the second T child of the first node, in search
            // order, that has at least two, and a negative Index finds nothing.
            int IndexCurrent = 0;
            if (Parent != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(Parent); i++)
                {
                    DependencyObject NewParent = VisualTreeHelper.GetChild(Parent, i);
                    if (NewParent is T)
                    {
                        if (IndexCurrent == Index)
                            return (T)NewParent;
                        IndexCurrent++;
                    }

                }

                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(Parent); i++)
                {
                    T CurrentParent = FindInVisualTreeDownAt<T>(VisualTreeHelper.GetChild(Parent, i), Index);
                    if (CurrentParent != null)
                        return CurrentParent;
                }
            }
            return null;
        }

        /// <summary>
        /// Find in the visual tree downward but backward (Depth-last)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Parent"></param>
        /// <returns></returns>
        public static T FindBackInVisualTreeDown<T>(DependencyObject Parent) where T : DependencyObject
        {
            if (Parent != null)
            {
                // Same order as FindInVisualTreeDown but from the last child to the first, both at
                // each level and in the recursion.
                int Count = VisualTreeHelper.GetChildrenCount(Parent);

                // Obligatoire pour selectioné le plus proche visuellement
                for (int i = Count - 1; i >= 0; i--)
                {
                    DependencyObject NewParent = VisualTreeHelper.GetChild(Parent, i);
                    if (NewParent is T)
                        return (T)NewParent;
                }

                for (int i = Count - 1; i >= 0; i--)
                {
                    T CurrentParent = FindBackInVisualTreeDown<T>(VisualTreeHelper.GetChild(Parent, i));
                    if (CurrentParent != null)
                        return CurrentParent;
                }
            }
            return null;
        }

        /// <summary>
        /// Find in the visual tree up
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Child"></param>
        /// <returns></returns>
        public static T FindInVisualTreeUp<T>(DependencyObject Child) where T : DependencyObject
        {
            // Starts from the parent, so Child itself is never returned even when it is a T.
            if (Child != null)
            {
                DependencyObject CurrentParent = Child;
                while (true)
                {
                    DependencyObject NewParent = VisualTreeHelper.GetParent(CurrentParent);

                    // A null parent means the root was passed without meeting a T.
                    if (NewParent == null)
                        break;
                    // NewParent is guaranted to be not null at this place.

                    if (NewParent is T)
                        return (T)NewParent;

                    CurrentParent = NewParent;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Find previous same type in visual tree (not child)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Ref"></param>
        /// <returns></returns>
        public static T FindBackVisualTree<T>(DependencyObject Ref) where T : DependencyObject
        {
            // Only siblings inside a Panel are searched; any other parent, or none, gives null.
            Panel Parent = VisualTreeHelper.GetParent(Ref) as Panel;
            if (Parent != null)
            {
                int ChildCount = VisualTreeHelper.GetChildrenCount(Parent);
                int IndexObject = 0;
                // When Ref is not found, IndexObject ends equal to ChildCount, which the range
                // test below rejects.
                for (; IndexObject < ChildCount; IndexObject++)
                {
                    if (VisualTreeHelper.GetChild(Parent, IndexObject) == Ref)
                        break;
                }

                // An IndexObject of 0 means Ref is the first child, so nothing precedes it. The
                // scan runs back from the nearest preceding sibling: with children T, X, Ref it
                // skips X and returns the T at 0.
                if (IndexObject > 0 && IndexObject < ChildCount)
                {
                    for (int i = IndexObject - 1; i >= 0; i--)
                    {
                        DependencyObject NewParent = VisualTreeHelper.GetChild(Parent, i);
                        if (NewParent is T)
                            return (T)NewParent;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Find next same type in visual tree (not child)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Ref"></param>
        /// <returns></returns>
        public static T FindNextVisualTree<T>(DependencyObject Ref) where T : DependencyObject
        {
            Panel Parent = VisualTreeHelper.GetParent(Ref) as Panel;
            if (Parent != null)
            {
                int ChildCount = VisualTreeHelper.GetChildrenCount(Parent);
                int IndexObject = 0;
                for (; IndexObject < ChildCount; IndexObject++)
                {
                    if (VisualTreeHelper.GetChild(Parent, IndexObject) == Ref)
                        break;
                }

                // IndexObject is never negative here, so only the not-found case is excluded. For
                // a last child the loop below does not run.
                if (IndexObject >= 0 && IndexObject < ChildCount)
                {
                    // The nearest following sibling of type T wins.
                    for (int i = IndexObject + 1; i < ChildCount; i++)
                    {
                        DependencyObject NewParent = VisualTreeHelper.GetChild(Parent, i);
                        if (NewParent is T)
                            return (T)NewParent;
                    }
                }
            }
            return null;
        }
    }
}
