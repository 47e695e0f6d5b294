using Xunit;

namespace Renderer.Tests
{
    // The branch of a container with a shared part that no engine-driven test reaches: an object's
    // data fills its own part and the shared ObjectContainer (the sub-inspector's
    // ObjectBaseContainer), and an edit goes through the shared part, whose refresh comes back
    // through the engine (as the object coordinates box edits a billboard). The native data is
    // filled here as the engine would fill it.
    [Collection("Engine")]
    public class ContainerTests
    {
        [Fact]
        public unsafe void ObjectDataReachesTheContainerAndItsSharedPartTakesTheBaseEdits()
        {
            WCBillboardObjectContainer Container = Engine.Instance.BillboardObjectContainer;
            WCBillboardObjectInspector* Inspector = Container.Inspector;
            XCBillboardObjectData* Native = (XCBillboardObjectData*)Inspector->Base.Data;
            Native->Base.mInstanceName.Set("Tree 1");
            Native->Base.mPositionX = 1.5;
            Native->Base.mUseUndefinedValue.Set(new bool[] { true, false });
            Native->mColorPopupIndex = 2;
            Inspector->Base.Sync();

            Engine.Instance.UpdateBillboardObjectData(Native);

            Assert.Equal("Tree 1", Container.Data.mInstanceName);
            Assert.Equal(1.5, Container.Data.mPositionX);
            Assert.Equal(new bool[] { true, false }, Container.Data.mUseUndefinedValue);
            Assert.Equal(2, Container.Data.mColorPopupIndex);
            Assert.Same(Container.ObjectContainer, Engine.Instance.WSubInspector.ObjectBaseContainer);

            Container.Data.mPositionX = 3;
            Container.Data.mColorPopupIndex = 0;
            Assert.True(Container.ValidateChange(ObjectBaseData.WEMultipleObjectAction.kChangePositionX));
            Assert.Equal(3, Native->Base.mPositionX);
            Assert.Equal(2, Native->mColorPopupIndex);
            // The engine sent its data back: the edit that was not validated is gone.
            Assert.Equal(2, Container.Data.mColorPopupIndex);
            Container.Data.mColorPopupIndex = 0;
            Assert.True(Container.ValidateChange(ObjectBaseData.WEMultipleObjectAction.kChangeBBColor));
            Assert.Equal(0, Native->mColorPopupIndex);
        }
    }
}
