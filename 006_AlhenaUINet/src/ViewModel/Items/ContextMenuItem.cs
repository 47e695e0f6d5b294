using System.Collections.Generic;
using System.Windows.Input;
using WindowsStyle.Commands;

namespace AlhenaUINet.ViewModel.Items
{
    /// <summary>
    /// One entry of a contextual menu that the engine sent (Renderer.ContextMenuItem), as the views
    /// bind it: Header, IsChecked, IsEnabled, IsSeparator, the sub-menu in Items, and Command, which
    /// sends the entry's Id back to the engine.
    /// </summary>
    public class ContextMenuItem
    {
        public string Header { get; private set; }
        public int Id { get; private set; }
        public bool IsChecked { get; private set; }
        public bool IsEnabled { get; private set; }
        public bool IsSeparator { get; private set; }
        public List<ContextMenuItem> Items { get; private set; }

        /// <summary>
        /// A separator or an entry with a sub-menu chooses nothing.
        /// </summary>
        public ICommand Command
        {
            get
            {
                return new RelayCommand(x => Renderer.Engine.Instance.WContextualMenuMgr.SelectOption(Id), x => IsEnabled && !IsSeparator && Items.Count == 0);
            }
        }

        /// <summary>
        /// The engine's menu, entry for entry and sub-menu for sub-menu; null gives null.
        /// </summary>
        public static List<ContextMenuItem> Create(List<Renderer.ContextMenuItem> Menu)
        {
            if (Menu == null)
                return null;

            List<ContextMenuItem> Items = new List<ContextMenuItem>();
            foreach (Renderer.ContextMenuItem Item in Menu)
            {
                Items.Add(new ContextMenuItem
                {
                    Header = Item.Name,
                    Id = Item.Id,
                    IsChecked = Item.IsChecked,
                    IsEnabled = Item.IsEnabled,
                    IsSeparator = Item.Separator,
                    Items = Create(Item.Children) ?? new List<ContextMenuItem>()
                });
            }
            return Items;
        }

        public override string ToString()
        {
            return Header;
        }
    }
}
