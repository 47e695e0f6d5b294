/*
 * Drives the licence manager through the engine and protection manager singletons, recording the
 * licence list, its refreshes, the activation container and every alert through the UI events. The
 * constructor hooks the events before starting the engine, so the first list is caught. Tests open
 * the activation dialog for the one listed licence, fill its container, validate and register,
 * then check the alerts and statuses. Dispose closes any open dialog and resets the licences
 * before unhooking, so no test sees another test's serial or request code.
 */
using System;
using System.Collections.Generic;
using PROTECTION_ProtectionWrapper;
using Xunit;
using Action = PROTECTION_ProtectionWrapper.ProtectionActivationData.WEProtectionActivationAction;

namespace PROTECTION_ProtectionWrapper.Tests
{
    /// <summary>
    /// The licence manager's jobs through the wrapper, joined as AppManager, VMProtection and
    /// VMWindowActivation join it: the engine starts, sends this machine's licence, and opens the
    /// activation dialog, whose requests the licence server refuses.
    /// </summary>
    public class LicenceTests : IDisposable
    {
        /// <summary>
        /// A serial in the accepted form; the refusal test uses one that is not.
        /// </summary>
        private const string Serial = "1234567-123456";

        private readonly List<WCProtectionObjectData> Listed = new List<WCProtectionObjectData>();
        private readonly List<WCProtectionObjectData> Refreshed = new List<WCProtectionObjectData>();
        private readonly List<string> Alerts = new List<string>();
        /// <summary>
        /// Set by every activation update, so it holds the container of the dialog opened last.
        /// </summary>
        private WCProtectionActivationContainer Activation;

        public LicenceTests()
        {
            WCEngine.Instance.UIPlatformUserAlert += Alert;
            WCEngine.Instance.UIGetVersionNumberOut += Version;
            WCProtectionMgr.Instance.UIResetProtectionObjectData += Reset;
            WCProtectionMgr.Instance.UIAddProtectionObjectData += Add;
            WCProtectionMgr.Instance.UIRefreshProtectionObjectData += Refresh;
            WCProtectionMgr.Instance.UIUpdateProtectionActivation += Update;

            // Started only after the hooks above, so the licence list sent during start reaches
            // Add.
            WCEngine.Instance.InitStart(true);
            WCEngine.Instance.InitEnd();
        }

        public void Dispose()
        {
            if (Activation != null && Activation.mIsOpen)
                WCProtectionMgr.Instance.CloseProtectionActivation();
            // Without this, one test's serial and request code would stay in the licence status
            // for the next test.
            WCEngine.Instance.ResetLicenses();

            WCEngine.Instance.UIPlatformUserAlert -= Alert;
            WCEngine.Instance.UIGetVersionNumberOut -= Version;
            WCProtectionMgr.Instance.UIResetProtectionObjectData -= Reset;
            WCProtectionMgr.Instance.UIAddProtectionObjectData -= Add;
            WCProtectionMgr.Instance.UIRefreshProtectionObjectData -= Refresh;
            WCProtectionMgr.Instance.UIUpdateProtectionActivation -= Update;
        }

        private WCEngine.WEAlertAnswer Alert(string StringID, WCEngine.WEAlertType AlertType, string Message)
        {
            Alerts.Add(string.Format("{0}|{1}|{2}", StringID, AlertType, Message));
            return WCEngine.WEAlertAnswer.eAnswerOk;
        }

        private void Version(out int Major, out int Minor, out int Rev1, out int Rev2)
        {
            // Gives the version that the licence shows as 6.1.2.3.
            Major = 6; Minor = 1; Rev1 = 2; Rev2 = 3;
        }

        /// <summary>
        /// A reset empties the list, so after each reset only the list sent again is seen.
        /// </summary>
        private void Reset() { Listed.Clear(); }
        private void Add(WCProtectionObjectData Data) { Listed.Add(Data); }
        private void Refresh(WCProtectionObjectData Data) { Refreshed.Add(Data); }
        private void Update(WCProtectionActivationContainer Container) { Activation = Container; }

        private WCProtectionObjectData Licence
        {
            // Fails the test unless exactly one licence is listed.
            get { return Assert.Single(Listed); }
        }

        /// <summary>
        /// As VMWindowActivation: the serial number typed, then verified.
        /// </summary>
        private bool OpenAndVerify(string SerialNumber)
        {
            // Opening the dialog fires the activation update, which sets Activation before the
            // serial is typed into it.
            WCProtectionMgr.Instance.OpenProtectionActivation(true, Licence.mID);
            Activation.Data.mSerialNumber = SerialNumber;
            return Activation.ValidateChange(Action.kChangeSerialNumber);
        }

        [Fact]
        public void TheListShowsThisMachinesLicenceNotActivated()
        {
            WCProtectionObjectData Data = Licence;

            Assert.True(Data.mIsKeyClient);
            Assert.Equal(WCProtectionObjectData.WEProtectionStatus.eLicenseNotFound, Data.mStatus);
            Assert.True(Data.mActivateAvailable);
            Assert.False(Data.mDeactivateAvailable);
            Assert.Equal("6.1.2.3", Data.mVersion);
            Assert.False(string.IsNullOrEmpty(Data.mID));
        }

        [Fact]
        public void ASerialOffThePatternIsRefusedBeforeAnythingIsSent()
        {
            Assert.False(OpenAndVerify("12345-678"));
            // A refused serial gets no request code.
            Assert.Equal(string.Empty, Activation.Data.mSerialEncodedForWebRequest);

            // Registering after a refused serial fails and raises only the serial alert, and the
            // status afterwards shows no server refusal.
            Assert.False(Activation.Register());

            string Refusal = Assert.Single(Alerts);
            Assert.StartsWith("The serial number is not valid.|eTypeErrorOk|", Refusal);
            WCProtectionMgr.Instance.Refresh();
            Assert.DoesNotContain("licence server", Licence.mStatusString);
        }

        [Fact]
        public void OnlineActivationIsRefusedByTheServerAndTheStatusStays()
        {
            Assert.True(OpenAndVerify(Serial));

            // For an online activation only the typed serial is sent, and the server refuses it.
            Assert.False(Activation.Register());

            string Refusal = Assert.Single(Alerts);
            Assert.StartsWith("The licence server refused the request.|eTypeErrorOk|", Refusal);
            Assert.Contains(Serial, Refusal);
            // The dialog stays open after the refusal; the last refreshed status is still not
            // found, with the refusal in its text.
            Assert.True(Activation.mIsOpen);
            WCProtectionObjectData After = Refreshed[Refreshed.Count - 1];
            Assert.Equal(WCProtectionObjectData.WEProtectionStatus.eLicenseNotFound, After.mStatus);
            Assert.Contains("licence server refused", After.mStatusString);
        }

        [Fact]
        public void ManualActivationGivesARequestCodeAndTheResponseIsRefused()
        {
            Assert.True(OpenAndVerify(Serial));
            string Request = Activation.Data.mSerialEncodedForWebRequest;
            // Four groups of four uppercase hexadecimal digits joined by hyphens.
            Assert.Matches("^[0-9A-F]{4}(-[0-9A-F]{4}){3}$", Request);
            Assert.True(Activation.Data.mDisplaySerialEncodedForWebRequest);
            Assert.True(Activation.Data.mDisplaySerialEncodedFromWebRequest);

            // Verifying a typed response switches the dialog to manual activation.
            Activation.Data.mSerialEncodedFromWebRequest = "0000-1111-2222";
            Assert.True(Activation.ValidateChange(Action.kChangeSerialEncodedFromWebRequest));
            Assert.True(Activation.Data.mManualFlag);
            Assert.False(Activation.Register());

            // The refusal alert holds both the typed response and the request code.
            string Refusal = Assert.Single(Alerts);
            Assert.StartsWith("The licence server refused the request.|", Refusal);
            Assert.Contains("0000-1111-2222", Refusal);
            Assert.Contains(Request, Refusal);
            Assert.Equal(WCProtectionObjectData.WEProtectionStatus.eLicenseNotFound, Refreshed[Refreshed.Count - 1].mStatus);
        }

        [Fact]
        public void DeactivationIsRefusedByTheServer()
        {
            // Opened for deactivation, so the container's activation flag is false.
            WCProtectionMgr.Instance.OpenProtectionActivation(false, Licence.mID);
            Assert.False(Activation.Data.mActivationFlag);

            Assert.False(Activation.Register());

            Assert.StartsWith("The licence server refused the request.|eTypeErrorOk|", Assert.Single(Alerts));
        }

        [Fact]
        public void ResetClearsTheLocalState()
        {
            Assert.True(OpenAndVerify(Serial));
            string Request = Activation.Data.mSerialEncodedForWebRequest;
            WCProtectionMgr.Instance.CloseProtectionActivation();
            // Closing the dialog keeps the request code in the licence's status text.
            Assert.Contains(Request, Refreshed[Refreshed.Count - 1].mStatusString);

            WCEngine.Instance.ResetLicenses();

            // After the reset the list is sent again without the code, and a new dialog starts
            // with empty fields and hides the request code.
            Assert.DoesNotContain(Request, Licence.mStatusString);
            WCProtectionMgr.Instance.OpenProtectionActivation(true, Licence.mID);
            Assert.Equal(string.Empty, Activation.Data.mSerialNumber);
            Assert.Equal(string.Empty, Activation.Data.mSerialEncodedForWebRequest);
            Assert.False(Activation.Data.mDisplaySerialEncodedForWebRequest);
        }

        [Fact]
        public void TheAboutTextComesInEnglishFromTheBuiltTranslationFile()
        {
            // The text is read in English from the built translation file.
            Assert.Equal("Activates, deactivates and resets the licences of the rendering programs on this computer.",
                WCEngine.Instance.GetPlatformString("str_APLabel_About_Description"));
        }
    }
}
