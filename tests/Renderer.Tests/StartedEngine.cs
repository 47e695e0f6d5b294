using System.Collections.Generic;
using Xunit;

namespace Renderer.Tests
{
    // The engine is one per process: every test that uses it runs in this collection, after one
    // start. The start is watched from before it runs: the licence question and the first data.
    public sealed class StartedEngine
    {
        public readonly bool Answer;
        public readonly List<bool> DemoOffered = new List<bool>();
        public readonly List<string> Messages = new List<string>();
        public readonly List<WEInspectorKind> Inspectors = new List<WEInspectorKind>();
        public readonly List<string> Views = new List<string>();
        public readonly List<WEUnit> Units = new List<WEUnit>();

        public StartedEngine()
        {
            Engine E = Engine.Instance;
            Engine.ShowLicenseChoiceDialogHandler Choice = (DemoAvailable, Message) =>
            {
                DemoOffered.Add(DemoAvailable);
                Messages.Add(Message);
                // First the key server is tried, then the user quits.
                return Messages.Count == 1 ? Engine.WELicenseAnswer.eKeyServer : Engine.WELicenseAnswer.eQuit;
            };
            Engine.UpdateInspectorHandler Inspector = (Kind, Show) => Inspectors.Add(Kind);
            Engine.UpdatePerspectiveDataHandler View = Container => Views.Add(Container.Data.mViewNameString);
            Engine.UpdateUnitTypeHandler Unit = Units.Add;
            E.UIShowLicenseChoiceDialog += Choice;
            E.UIUpdateInspector += Inspector;
            E.UIUpdatePerspectiveData += View;
            E.UIUpdateUnitType += Unit;

            Answer = E.Init();

            E.UIShowLicenseChoiceDialog -= Choice;
            E.UIUpdateInspector -= Inspector;
            E.UIUpdatePerspectiveData -= View;
            E.UIUpdateUnitType -= Unit;
        }
    }

    [CollectionDefinition("Engine")]
    public class EngineCollection : ICollectionFixture<StartedEngine>
    {
    }
}
