using System.Collections.Generic;
using Xunit;

namespace Renderer.Tests
{
    // The lists' context menu as the main program runs it: a right click on a list item
    // (VMBaseList.RightClic) asks the engine for the item's menu, and an entry's command sends its
    // Id back (ContextMenuItem.Command → SelectOption).
    [Collection("Engine")]
    public class ContextualMenuTests
    {
        public ContextualMenuTests(StartedEngine inStarted)
        {
        }

        [Fact]
        public void ARightClickOnALightGivesItsMenuWhoseDuplicateEntryCopiesTheLight()
        {
            LightMgr Lights = Engine.Instance.WLightMgr;
            ContextualMenuMgr Menus = Engine.Instance.WContextualMenuMgr;
            List<LightNode> Nodes = new List<LightNode>();
            LightMgr.OnResetLightHandler Reset = Nodes.Clear;
            LightMgr.OnAddLightItemHandler Add = Nodes.Add;
            Lights.OnResetLight += Reset;
            Lights.OnAddLightItem += Add;
            try
            {
                // The list sent again, as in another order.
                Lights.SetListOrder(LightMgr.WEListOrder.kAlphabetical);
                LightNode Light = Nodes.Find(Node => Node.Type == LightData.WEListItemType.eLight);
                int Count = Nodes.Count;
                List<ContextMenuItem> Menu = null;

                Menus.CreateContextMenu(Light.ID, Items => Menu = Items);
                ContextMenuItem Duplicate = Menu.Find(Item => Item.Name == "Duplicate");
                Assert.True(Duplicate.IsEnabled);
                Assert.False(Duplicate.Separator);
                Menus.SelectOption(Duplicate.Id);

                Assert.Equal(Count + 1, Nodes.Count);
                LightNode Copy = Nodes.Find(Node => Node.IsSelected);
                Assert.Equal(Light.ParentID, Copy.ParentID);
                Assert.NotEqual(Light.ID, Copy.ID);
                Lights.Delete();
                Assert.Equal(Count, Nodes.Count);
            }
            finally
            {
                Lights.SetListOrder(LightMgr.WEListOrder.kStandard);
                Lights.OnResetLight -= Reset;
                Lights.OnAddLightItem -= Add;
            }
        }
    }
}
