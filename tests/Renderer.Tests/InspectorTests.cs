/*
 * Drives the inspectors and the filter dialog through their containers. Each test's handler keeps
 * the container it receives and appends every value sent into a list, so the latest value is at
 * the end and the order of sends can be checked. The two view tests first switch to their
 * inspector, which makes the engine send its container. The filter test instead opens its dialog.
 * The parallel test restores the perspective inspector afterwards.
 */
using System.Collections.Generic;
using Xunit;

namespace Renderer.Tests
{
    // The main program's perspective and parallel inspectors and filter dialog, through Renderer as
    // their view models (VMPerspectiveInspector, VMParallelInspector, VMDialogFilter) call it: the
    // container comes with the engine's event, an edit goes back through its ValidateChange and
    // returns through the same event.
    [Collection("Engine")]
    public class InspectorTests
    {
        [Fact]
        public void AFocalSetInThePerspectiveInspectorComesBackThroughTheEngine()
        {
            List<int> Focals = new List<int>();
            WCPerspectiveContainer Container = null;
            Engine.UpdatePerspectiveDataHandler Handler = c =>
            {
                Container = c;
                Focals.Add(c.Data.mFocalValue);
            };
            Engine.Instance.UIUpdatePerspectiveData += Handler;
            try
            {
                Engine.Instance.SetInspector(WEInspectorKind.kWEInspectorPerspective, true);
                // Switching inspectors sends the engine's own perspective container.
                Assert.Same(Engine.Instance.PerspectiveContainer, Container);
                // Starts from the last focal sent and adds 15, so the value always changes.
                int Focal = Focals[Focals.Count - 1] + 15;

                // The camera box's focal slider.
                Container.Data.mFocalValue = Focal;
                Container.Data.mUndoable = true;
                Assert.True(Container.ValidateChange(ViewDataBase.WEViewAction.kChangeFocalSlider));

                // The last value sent after the edit is the new focal.
                Assert.Equal(Focal, Focals[Focals.Count - 1]);
                Assert.Equal(Focal, Container.Data.mFocalValue);
            }
            finally
            {
                Engine.Instance.UIUpdatePerspectiveData -= Handler;
            }
        }

        [Fact]
        public void TheVisibleLayersAndTheLaserOfAParallelViewComeBackThroughTheEngine()
        {
            List<int> Layers = new List<int>();
            List<bool> Lasers = new List<bool>();
            WCParallelContainer Container = null;
            Engine.UpdateParallelDataHandler Handler = c =>
            {
                Container = c;
                Layers.Add(c.Data.mLayersPopupIndex);
                Lasers.Add(c.Data.mLaserActiveFlag);
            };
            Engine.Instance.UIUpdateParallelData += Handler;
            try
            {
                Engine.Instance.SetInspector(WEInspectorKind.kWEInspectorOrtho, true);
                Assert.Same(Engine.Instance.ParallelContainer, Container);
                // Moves to the next layer index and flips the laser, so both are changes.
                int Layer = Layers[Layers.Count - 1] + 1;
                bool Laser = !Lasers[Lasers.Count - 1];

                // The visibility box's list, then the coordinates box's laser check box.
                Container.Data.mLayersPopupIndex = Layer;
                Container.Data.mUndoable = true;
                Assert.True(Container.ValidateChange(ViewDataBase.WEViewAction.kChangeVisibleLayers));
                Assert.Equal(Layer, Layers[Layers.Count - 1]);
                Container.Data.mLaserActiveFlag = Laser;
                Container.Data.mUndoable = true;
                Assert.True(Container.ValidateChange(ViewDataBase.WEViewAction.kChangeLaserActiveFlag));

                Assert.Equal(Laser, Lasers[Lasers.Count - 1]);
                // After the laser edit, the data sent still holds the new layer index, so the
                // second edit kept the first.
                Assert.Equal(Layer, Layers[Layers.Count - 1]);
            }
            finally
            {
                Engine.Instance.UIUpdateParallelData -= Handler;
                // Returns to the perspective inspector that later tests expect.
                Engine.Instance.SetInspector(WEInspectorKind.kWEInspectorPerspective, true);
            }
        }

        [Fact]
        public void AFilterSettingOfTheOpenDialogComesBackAndStaysOnceApplied()
        {
            SubInspector Sub = Engine.Instance.WSubInspector;
            List<double> Saturations = new List<double>();
            WCFilterContainer Container = null;
            SubInspector.UpdateFilterParamHandler Handler = c =>
            {
                Container = c;
                Saturations.Add(c.Data.mSaturationValue);
            };
            Sub.UIUpdateFilterParam += Handler;
            try
            {
                Sub.ShowSubInspector(SubInspector.SubInspectorType.FilterParam);
                // Opening the dialog sends its container, already marked as open.
                Assert.True(Container.mIsOpen);
                // `Saturations[0]` is the value sent on opening.
                double Saturation = Saturations[0] + 0.5;

                Container.Data.mSaturationValue = Saturation;
                Assert.True(Container.ValidateChange(FilterData.WEChangedWhat.kChangeFilterImageSaturationSlider));
                // The edit is the second value sent.
                Assert.Equal(Saturation, Saturations[1]);
                Sub.Close(SubInspector.SubInspectorType.FilterParam, SubInspector.WEDialogClosingAction.eOK);
                Sub.ShowSubInspector(SubInspector.SubInspectorType.FilterParam);
                Sub.Close(SubInspector.SubInspectorType.FilterParam, SubInspector.WEDialogClosingAction.eOK);

                // Three values were sent in all: the opening value, the edit, and the value on
                // reopening, which still holds the setting applied with OK.
                Assert.Equal(new[] { Saturation - 0.5, Saturation, Saturation }, Saturations);
            }
            finally
            {
                Sub.UIUpdateFilterParam -= Handler;
            }
        }
    }
}
