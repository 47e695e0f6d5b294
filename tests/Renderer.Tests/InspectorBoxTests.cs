/*
 * Checks the inspector boxes' round trip: each test takes a container from `Engine.Instance` and
 * subscribes to the matching `UIUpdate` event. It then writes new values, calls `ValidateChange`
 * with the box's action, and asserts that the same container came back holding those values. New
 * values are derived from the current ones so that they always differ from what the shared engine
 * holds. Handlers are removed in `finally`. The class takes no fixture argument.
 */
using Xunit;

namespace Renderer.Tests
{
    // The boxes of the shaders and objects inspectors, as their view models (VMBox*) send an edit:
    // the field is written into the container that the engine's UIUpdate*Data gave, then the
    // container's ValidateChange; the engine applies it to the material or layer that the box shows
    // and sends the data back.
    [Collection("Engine")]
    public class InspectorBoxTests
    {
        [Fact]
        public void TheDefaultMaterialsDiffuseColourSentByItsBoxComesBackChanged()
        {
            WCDefaultShaderContainer Container = Engine.Instance.DefaultShaderContainer;
            // The int sum is cast back to a byte and wraps, so the result always differs from the
            // old value: for example, 200 + 64 = 264 becomes 8.
            byte Red = (byte)(Container.Data.mDiffuseColorRed + 64);
            WCDefaultShaderContainer Updated = null;
            Engine.UpdateDefaultShaderDataHandler Handler = c => Updated = c;
            Engine.Instance.UIUpdateDefaultShaderData += Handler;
            try
            {
                // As VMBoxDefaultShader.DiffusColor sends it.
                Container.Data.mDiffuseColorRed = Red;
                // Green and blue are fixed values, so only red is sure to change.
                Container.Data.mDiffuseColorGreen = 32;
                Container.Data.mDiffuseColorBlue = 16;
                Container.Data.mUndoable = true;
                Assert.True(Container.ValidateChange(ShaderData.WEShaderAction.kChangeDiffuseColor));

                // The data came back from the engine's material, the stand-in's first one.
                Assert.Same(Container, Updated);
                // The returned data names the default inspector's material index and a non-empty
                // material name.
                Assert.Equal(WEUISubMessage.DefaultShaderInspectorIndex, Updated.Data.mActualShader);
                Assert.False(string.IsNullOrEmpty(Updated.Data.mMaterialName));
                // The three channels are compared together in red, green, blue order.
                Assert.Equal(new byte[] { Red, 32, 16 }, new[] { Updated.Data.mDiffuseColorRed, Updated.Data.mDiffuseColorGreen, Updated.Data.mDiffuseColorBlue });
            }
            finally
            {
                Engine.Instance.UIUpdateDefaultShaderData -= Handler;
            }
        }

        [Fact]
        public void ALightsColourChosenFromItsSwatchComesBackChanged()
        {
            WCLightContainer Container = Engine.Instance.LightContainer;
            byte Red = (byte)(Container.Data.mLightColorRed + 64);
            WCLightContainer Updated = null;
            Engine.UpdateLightDataHandler Handler = c => Updated = c;
            Engine.Instance.UIUpdateLightData += Handler;
            try
            {
                // As VMLightInspector.LightColor sends the colour that its swatch's chooser gave.
                Container.Data.mLightColorRed = Red;
                Container.Data.mLightColorGreen = 128;
                Container.Data.mLightColorBlue = 8;
                // This edit is not undoable, yet it still comes back through the event.
                Container.Data.mUndoable = false;
                Assert.True(Container.ValidateChange(LightData.WELightAction.kChangeColor));

                Assert.Same(Container, Updated);
                // A colour change sets the colour state flag in the returned data.
                Assert.True(Updated.Data.mLightColorState);
                Assert.Equal(new byte[] { Red, 128, 8 }, new[] { Updated.Data.mLightColorRed, Updated.Data.mLightColorGreen, Updated.Data.mLightColorBlue });
            }
            finally
            {
                Engine.Instance.UIUpdateLightData -= Handler;
            }
        }

        [Fact]
        public void ATextureMappingEditComesBackThroughTheDialogThatHoldsItsData()
        {
            WCTextureMappingContainer Container = Engine.Instance.TextureMappingContainer;
            // Flipping the flag guarantees the value is a change whatever its current setting.
            bool Repeat = !Container.Data.mHRepeat;
            WCTextureMappingContainer Updated = null;
            Engine.UpdateTextureMappingDataHandler Handler = c => Updated = c;
            Engine.Instance.UIUpdateTextureMappingData += Handler;
            try
            {
                // As VMBoxTextureMapping.HRepeat sends it.
                Container.Data.mHRepeat = Repeat;
                // `mUndoable` is left as the container already has it.
                Assert.True(Container.ValidateChange(TMDimensionData.WETextureAction.kChangeTMHRepeatBox));

                Assert.Same(Container, Updated);
                Assert.Equal(Repeat, Updated.Data.mHRepeat);
            }
            finally
            {
                Engine.Instance.UIUpdateTextureMappingData -= Handler;
            }
        }

        [Fact]
        public void TheKindOfObjectALayerTakesSentByTheLayerBoxComesBackChangedInTheBoxAndTheList()
        {
            WCLayerContainer Container = Engine.Instance.LayerContainer;
            // Picks the other kind: billboards if the layer is set for plants, otherwise plants.
            LayerData.WEDefaultForType Kind = Container.Data.mDefaultForType == LayerData.WEDefaultForType.eDefaultForPlants ? LayerData.WEDefaultForType.eDefaultForBillboards : LayerData.WEDefaultForType.eDefaultForPlants;
            WCLayerContainer Updated = null;
            ObjectNode Refreshed = null;
            Engine.UpdateLayerDataHandler Handler = c => Updated = c;
            ObjectMgr.OnRefreshLayerItemHandler Refresh = Node => Refreshed = Node;
            Engine.Instance.UIUpdateLayerData += Handler;
            Engine.Instance.WObjectMgr.OnRefreshLayerItem += Refresh;
            try
            {
                // As VMBoxLayerObject.DefaultForType sends it (the box's radio buttons).
                Container.Data.mDefaultForType = Kind;
                Container.Data.mUndoable = true;
                Assert.True(Container.ValidateChange(LayerData.WELayerAction.kChangeLayerDefaultForValue));

                Assert.Same(Container, Updated);
                Assert.Equal(Kind, Updated.Data.mDefaultForType);
                // The layer of the objects list is the one that changed.
                Assert.Equal(Container.Data.mLayerName, Refreshed.Name);
                // The refreshed list item is a layer item carrying the new kind.
                Assert.Equal(LayerData.WEListItemType.eLayer, Refreshed.Type);
                Assert.Equal(Kind, Refreshed.DefaultForType);
            }
            finally
            {
                Engine.Instance.UIUpdateLayerData -= Handler;
                Engine.Instance.WObjectMgr.OnRefreshLayerItem -= Refresh;
            }
        }
    }
}
