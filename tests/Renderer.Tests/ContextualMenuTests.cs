using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Xunit;

namespace Renderer.Tests
{
    public class ContextualMenuTests
    {
        [Fact]
        public unsafe void TheFlatNativeMenuBecomesNestedItems()
        {
            ContextualMenuMgr.WEMenuItemOptions[] Options =
            {
                ContextualMenuMgr.WEMenuItemOptions.eActiveTextItem,
                ContextualMenuMgr.WEMenuItemOptions.eStartSubMenu,
                ContextualMenuMgr.WEMenuItemOptions.eCheckedInactiveTextItem,
                ContextualMenuMgr.WEMenuItemOptions.eEndSubMenu,
                ContextualMenuMgr.WEMenuItemOptions.eSeparator,
            };
            NativeMenuItem* Items = (NativeMenuItem*)Marshal.AllocHGlobal(Options.Length * sizeof(NativeMenuItem));
            for (int i = 0; i < Options.Length; i++)
            {
                Items[i].Option = Options[i];
                Items[i].Id = i;
                Items[i].Name.Set("Item " + i);
            }
            NativeMenuItemList List = new NativeMenuItemList { Count = Options.Length, Items = Items };

            List<ContextMenuItem> Menu = ContextualMenuMgr.ConvertToMngContextMenu(&List);

            Assert.Equal(new[] { 0, 1, 4 }, Menu.ConvertAll(m => m.Id));
            Assert.True(Menu[0].IsEnabled);
            Assert.False(Menu[0].Separator);
            Assert.Equal("Item 1", Menu[1].Name);
            ContextMenuItem Child = Assert.Single(Menu[1].Children);
            Assert.Equal(2, Child.Id);
            Assert.True(Child.IsChecked);
            Assert.False(Child.IsEnabled);
            Assert.True(Menu[2].Separator);

            Marshal.FreeHGlobal((IntPtr)Items);
        }
    }
}
