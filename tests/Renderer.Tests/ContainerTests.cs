using System;
using System.Collections;
using System.Runtime.InteropServices;
using Xunit;

namespace Renderer.Tests
{
    // Each test takes a container of the started engine, fills its native data as the engine would,
    // hands it over through the engine's own entry (Engine.Update*Data, SubInspector.Update*Param),
    // then edits the container's Data and validates the change. The last two make their own dialog.
    [Collection("Engine")]
    public class ContainerTests
    {
        [Fact]
        public unsafe void ShaderDataReachesTheContainerAndTheNamedEditComesBack()
        {
            WCDiffusFresnelShaderContainer Container = Engine.Instance.DiffusFresnelShaderContainer;
            WCDiffusFresnelShaderInspector* Inspector = Container.Inspector;
            XCDiffusFresnelShaderData* Native = (XCDiffusFresnelShaderData*)Inspector->Base.Data;
            Native->Base.mMaterialName.Set("Frosted glass");
            Native->mDiffuseColorRed = 200;
            Native->mShininessValue = 0.25;
            Native->mRefractionPopup.Set(new ArrayList { "Air", "Glass" });
            Native->mRefractionIndex = 1;
            Inspector->Base.Sync();
            WCDiffusFresnelShaderContainer Updated = null;
            Engine.UpdateDiffusFresnelShaderDataHandler Handler = c => Updated = c;
            Engine.Instance.UIUpdateDiffusFresnelShaderData += Handler;
            try
            {
                Engine.Instance.UpdateDiffusFresnelShaderData(Native);

                Assert.Same(Container, Updated);
                Assert.Equal("Frosted glass", Container.Data.mMaterialName);
                Assert.Equal(200, Container.Data.mDiffuseColorRed);
                Assert.Equal(new ArrayList { "Air", "Glass" }, Container.Data.mRefractionPopup);
                Assert.Equal(1, Container.Data.mRefractionIndex);

                Container.Data.mReflectionLimit = 0.5;
                Container.Data.mShininessValue = 0.75;
                Container.Data.mUndoable = true;
                Assert.True(Container.ValidateChange(ShaderData.WEShaderAction.kChangeReflectionLimit));
                Assert.Equal(0.5, Native->mReflectionLimit);
                Assert.True(Native->Base.mUndoable);
                // The same edit again changes nothing the dialog applied.
                Assert.False(Container.ValidateChange(ShaderData.WEShaderAction.kChangeReflectionLimit));

                Engine.Instance.UpdateDiffusFresnelShaderData(Native);
                Assert.Equal(0.5, Container.Data.mReflectionLimit);
                // Only the field that the action names went to the engine.
                Assert.Equal(0.25, Container.Data.mShininessValue);
            }
            finally
            {
                Engine.Instance.UIUpdateDiffusFresnelShaderData -= Handler;
            }
        }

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

        [Fact]
        public unsafe void ViewDataReachesTheContainerAndTheOwnAndSharedEditsComeBack()
        {
            WCPerspectiveContainer Container = Engine.Instance.PerspectiveContainer;
            WCPerspectiveInspector* Inspector = Container.Inspector;
            XCPerspectiveData* Native = (XCPerspectiveData*)Inspector->Base.Data;
            Native->Base.mViewNameString.Set("Entrance");
            Native->Base.mFocalValue = 35;
            Native->mCameraRoll = 2;
            Inspector->Base.Sync();

            Engine.Instance.UpdatePerspectiveData(Native);

            Assert.Equal("Entrance", Container.Data.mViewNameString);
            Assert.Equal(35, Container.Data.mFocalValue);
            Assert.Equal(2, Container.Data.mCameraRoll);

            Container.Data.mCameraRoll = 5;
            Assert.True(Container.ValidateChange(ViewDataBase.WEViewAction.kChangeRoll));
            Container.Data.mFocalValue = 50;
            Assert.True(Container.ValidateChange(ViewDataBase.WEViewAction.kChangeFocal));
            Assert.Equal(5, Native->mCameraRoll);
            Assert.Equal(50, Native->Base.mFocalValue);

            Engine.Instance.UpdatePerspectiveData(Native);
            Assert.Equal(5, Container.Data.mCameraRoll);
            Assert.Equal(50, Container.Data.mFocalValue);
        }

        [Fact]
        public unsafe void TheSharedViewPartRefreshesTheWholeViewThroughTheEngine()
        {
            WCParallelContainer Container = Engine.Instance.ParallelContainer;
            XCParallelViewData* Native = (XCParallelViewData*)Container.Inspector->Base.Data;
            WCParallelContainer Updated = null;
            Engine.UpdateParallelDataHandler Handler = c => Updated = c;
            Engine.Instance.UIUpdateParallelData += Handler;
            try
            {
                Native->mModelWidth = 12;
                Native->Base.mPositionY = -4;
                Container.ViewBaseContainer.UpdateInspector();

                Assert.Same(Container, Updated);
                Assert.Equal(12, Container.Data.mModelWidth);
                Assert.Equal(-4, Container.Data.mPositionY);
            }
            finally
            {
                Engine.Instance.UIUpdateParallelData -= Handler;
            }
        }

        [Fact]
        public unsafe void DialogDataReachesTheOpenContainerAndTheEditComesBack()
        {
            WCFogDialog* Dialog = XCDialog.New<WCFogDialog, XCFogData>();
            XCFogData* Native = (XCFogData*)Dialog->Base.Data;
            Native->mFlag = true;
            Native->mStartDistanceValue = 10;
            Dialog->Base.Sync();
            WCFogContainer Container = new WCFogContainer();
            Container.InitInspector(Dialog, new FogData());
            Container.mIsOpen = true;
            SubInspector Sub = new SubInspector();
            Sub.FogContainer = Container;

            Sub.UpdateFogParam(Native);
            Assert.True(Container.Data.mFlag);
            Assert.Equal(10, Container.Data.mStartDistanceValue);

            Container.Data.mColorRed = 10;
            Container.Data.mColorGreen = 20;
            Container.Data.mColorBlue = 30;
            Container.Data.mStartDistanceValue = 99;
            Assert.True(Container.ValidateChange(FogData.WEFogAction.kChangeColor));
            Assert.Equal(new byte[] { 10, 20, 30 }, new[] { Native->mColorRed, Native->mColorGreen, Native->mColorBlue });
            // The picking button goes to the dialog, which turns picking on in its data.
            Container.ChangeFogPickingMode();

            Sub.UpdateFogParam(Native);
            Assert.Equal(30, Container.Data.mColorBlue);
            Assert.True(Container.Data.mFogPickingFlag);
            Assert.Equal(10, Container.Data.mStartDistanceValue);

            Marshal.FreeHGlobal((IntPtr)Dialog);
        }

        [Fact]
        public unsafe void ValidateChangeBeforeAnyDataIsRefused()
        {
            WCFogDialog* Dialog = XCDialog.New<WCFogDialog, XCFogData>();
            WCFogContainer Container = new WCFogContainer();
            Container.InitInspector(Dialog, new FogData());

            Assert.False(Container.ValidateChange(FogData.WEFogAction.kChangeFlag));

            Marshal.FreeHGlobal((IntPtr)Dialog);
        }
    }
}
