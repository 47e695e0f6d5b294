/*
 * Checks the licence prompt at application start with no licence installed. Each choice dialog is
 * answered from a fixed queue of answers, and the test records what the dialog and the key server
 * editor report.
 */
using System.Collections.Generic;
using BATCH_BatchWrapper;
using Xunit;

namespace BATCH_BatchWrapper.Tests
{
    [Collection("Batch engine")]
    public class LicenceTests
    {
        /// <summary>
        /// Without a licence the start asks what to do, offering no demo, until the user gives up;
        /// the key server refuses to connect and an activation still finds no licence.
        /// </summary>
        [Fact]
        public void WithoutALicenceTheStartAsksAndNothingStarts()
        {
            WCEngine.Instance.Init();
            // The first start check uses the first three answers (the key server, an activation,
            // then quitting), and the second uses the last two. The dialog is therefore shown
            // three times, then five in all.
            Queue<WCEngine.WELicenseAnswer> Answers = new Queue<WCEngine.WELicenseAnswer>(new[] {
                WCEngine.WELicenseAnswer.eKeyServer, WCEngine.WELicenseAnswer.eActivated, WCEngine.WELicenseAnswer.eQuit,
                WCEngine.WELicenseAnswer.eActivated, WCEngine.WELicenseAnswer.eDemo });
            List<bool> DemoAvailable = new List<bool>();
            List<bool> Connected = new List<bool>();
            uint Port = 0;

            // The editor arrives with the default port; after the first IP part is changed the
            // change validates, yet both connection attempts fail.
            WCEngine.UpdateKeyServerParamHandler OnKeyServer = (Container) =>
            {
                Port = Container.Data.mPort;
                Container.Data.mIPPart1 = 10;
                Assert.True(Container.ValidateChange(0));
                Connected.Add(Container.ConnectToKeyServer(true));
                Connected.Add(Container.ConnectToKeyServer(false));
            };
            WCEngine.ShowLicenseChoiceDialogHandler OnChoice = (Demo, Message) =>
            {
                DemoAvailable.Add(Demo);
                WCEngine.WELicenseAnswer Answer = Answers.Dequeue();
                // Only the key server answer opens and closes the key server editor before the
                // answer is returned.
                if (Answer == WCEngine.WELicenseAnswer.eKeyServer)
                {
                    WCEngine.Instance.ShowKeyServer();
                    WCEngine.Instance.CloseKeyServer();
                }
                return Answer;
            };
            WCEngine.Instance.UIUpdateKeyServerParam += OnKeyServer;
            WCEngine.Instance.UIShowLicenseChoiceDialog += OnChoice;
            try
            {
                Assert.False(WCEngine.Instance.CanStartupApplication());
                Assert.Equal(3, DemoAvailable.Count);
                Assert.Equal(new[] { false, false }, Connected);
                Assert.Equal((uint)WCTools.Version.KeyServerDefaultPort(), Port);

                // An activation still finds no licence and asks again; answering demo when no demo
                // is offered then ends the check with false.
                Assert.False(WCEngine.Instance.CanStartupApplication());
                Assert.Equal(5, DemoAvailable.Count);
                Assert.True(DemoAvailable.TrueForAll(x => !x));
            }
            finally
            {
                // Removed in finally because WCEngine.Instance is shared with the other tests of
                // the collection.
                WCEngine.Instance.UIUpdateKeyServerParam -= OnKeyServer;
                WCEngine.Instance.UIShowLicenseChoiceDialog -= OnChoice;
            }
        }
    }
}
