using System;
using System.Collections;
using System.Runtime.InteropServices;
using Xunit;

namespace Renderer.Tests
{
    // Each test makes a native dialog of the engine's stand-in, fills its data as the engine would,
    // hands it over through the engine's own entry (Engine.Update*Data, SubInspector.Update*Param),
    // then edits the container's Data and validates the change.
    public class ContainerTests
    {
        [Fact]
        public unsafe void ShaderDataReachesTheContainerAndTheNamedEditComesBack()
        {
            WCDiffusFresnelShaderInspector* Inspector = XCDialog.New<WCDiffusFresnelShaderInspector, XCDiffusFresnelShaderData>();
            XCDiffusFresnelShaderData* Native = (XCDiffusFresnelShaderData*)Inspector->Base.Data;
            Native->Base.mMaterialName.Set("Brick");
            Native->mDiffuseColorRed = 200;
            Native->mShininessValue = 0.25;
            Native->mRefractionPopup.Set(new ArrayList { "Air", "Glass" });
            Native->mRefractionIndex = 1;
            Inspector->Base.Sync();
            WCDiffusFresnelShaderContainer Container = new WCDiffusFresnelShaderContainer();
            Container.InitInspector(Inspector, new DiffusFresnelShaderData());
            Engine.Instance.DiffusFresnelShaderContainer = Container;
            WCDiffusFresnelShaderContainer Updated = null;
            Engine.UpdateDiffusFresnelShaderDataHandler Handler = c => Updated = c;
            Engine.Instance.UIUpdateDiffusFresnelShaderData += Handler;
            try
            {
                Engine.Instance.UpdateDiffusFresnelShaderData(Native);

                Assert.Same(Container, Updated);
                Assert.Equal("Brick", Container.Data.mMaterialName);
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
                Marshal.FreeHGlobal((IntPtr)Inspector);
            }
        }

        [Fact]
        public unsafe void ObjectDataReachesTheContainerAndItsSharedPartTakesTheBaseEdits()
        {
            WCBillboardObjectInspector* Inspector = XCDialog.New<WCBillboardObjectInspector, XCBillboardObjectData>();
            XCBillboardObjectData* Native = (XCBillboardObjectData*)Inspector->Base.Data;
            Native->Base.mInstanceName.Set("Tree 1");
            Native->Base.mPositionX = 1.5;
            Native->Base.mUseUndefinedValue.Set(new bool[] { true, false });
            Native->mColorPopupIndex = 2;
            Inspector->Base.Sync();
            WCBillboardObjectContainer Container = new WCBillboardObjectContainer();
            Container.InitInspector(Inspector, new BillboardObjectData());
            Engine.Instance.BillboardObjectContainer = Container;
            Engine.Instance.WSubInspector = new SubInspector();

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
            Assert.True(Container.ValidateChange(ObjectBaseData.WEMultipleObjectAction.kChangeBBColor));
            Assert.Equal(0, Native->mColorPopupIndex);

            Marshal.FreeHGlobal((IntPtr)Inspector);
        }

        [Fact]
        public unsafe void ViewDataReachesTheContainerAndTheOwnAndSharedEditsComeBack()
        {
            WCPerspectiveInspector* Inspector = XCDialog.New<WCPerspectiveInspector, XCPerspectiveData>();
            XCPerspectiveData* Native = (XCPerspectiveData*)Inspector->Base.Data;
            Native->Base.mViewNameString.Set("Entrance");
            Native->Base.mFocalValue = 35;
            Native->mCameraRoll = 2;
            Inspector->Base.Sync();
            WCPerspectiveContainer Container = new WCPerspectiveContainer();
            Container.InitInspector(Inspector, new PerspectiveData());
            Engine.Instance.PerspectiveContainer = Container;

            Engine.Instance.UpdatePerspectiveData(Native);

            Assert.Equal("Entrance", Container.Data.mViewNameString);
            Assert.Equal(35, Container.Data.mFocalValue);
            Assert.Equal(2, Container.Data.mCameraRoll);

            Container.Data.mCameraRoll = 5;
            Container.Data.mFocalValue = 50;
            Assert.True(Container.ValidateChange(ViewDataBase.WEViewAction.kChangeRoll));
            Assert.True(Container.ValidateChange(ViewDataBase.WEViewAction.kChangeFocal));
            Assert.Equal(5, Native->mCameraRoll);
            Assert.Equal(50, Native->Base.mFocalValue);

            Engine.Instance.UpdatePerspectiveData(Native);
            Assert.Equal(5, Container.Data.mCameraRoll);
            Assert.Equal(50, Container.Data.mFocalValue);

            Marshal.FreeHGlobal((IntPtr)Inspector);
        }

        [Fact]
        public unsafe void TheSharedViewPartRefreshesTheWholeViewThroughTheEngine()
        {
            WCParallelInspector* Inspector = XCDialog.New<WCParallelInspector, XCParallelViewData>();
            XCParallelViewData* Native = (XCParallelViewData*)Inspector->Base.Data;
            WCParallelContainer Container = new WCParallelContainer();
            Container.InitInspector(Inspector, new ParallelData());
            Engine.Instance.ParallelContainer = Container;
            Engine.Instance.UpdateParallelData(Native);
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
                Marshal.FreeHGlobal((IntPtr)Inspector);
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
