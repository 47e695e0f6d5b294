namespace PROTECTION_ProtectionWrapper
{
	public partial class WCProtectionActivationContainer
	{
		/// <summary>
		/// Copies the engine's record into Data (created on the first call) and keeps Source as the
		/// record that ValidateChange writes to.
		/// </summary>
		public override unsafe void ToManaged(XCProtectionActivationData* Source)
		{
			DataBase = Source;
			if (data == null)
				data = new ProtectionActivationData();

			data.mViewChangedWhat = (ProtectionActivationData.WEProtectionActivationAction)Source->mViewChangedWhat;
			data.mActivationFlag = Source->mActivationFlag;
			data.mManualFlag = Source->mManualFlag;
			data.mSerialNumber = NativeText.Read(Source->mSerialNumber);
			data.mDisplaySerialNumber = Source->mDisplaySerialNumber;
			data.mSerialEncodedForWebRequest = NativeText.Read(Source->mSerialEncodedForWebRequest);
			data.mDisplaySerialEncodedForWebRequest = Source->mDisplaySerialEncodedForWebRequest;
			data.mSerialEncodedFromWebRequest = NativeText.Read(Source->mSerialEncodedFromWebRequest);
			data.mDisplaySerialEncodedFromWebRequest = Source->mDisplaySerialEncodedFromWebRequest;
			data.mTitle = NativeText.Read(Source->mTitle);
			data.mInformativeMessage = NativeText.Read(Source->mInformativeMessage);
		}

		/// <summary>
		/// Writes the field that Action names from Data into the engine's record, then the dialog
		/// applies it and sends its record back through UpdateProtectionActivation.
		/// </summary>
		public override unsafe bool ValidateChange(ProtectionActivationData.WEProtectionActivationAction Action)
		{
			XCProtectionActivationData* Target = DataBase;
			switch (Action)
			{
				case ProtectionActivationData.WEProtectionActivationAction.kChangeSerialNumber:
					NativeText.Set(&Target->mSerialNumber, Data.mSerialNumber);
					break;
				case ProtectionActivationData.WEProtectionActivationAction.kChangeSerialEncodedFromWebRequest:
					NativeText.Set(&Target->mSerialEncodedFromWebRequest, Data.mSerialEncodedFromWebRequest);
					break;
			}
			Target->mViewChangedWhat = (int)Action;
			return ProtectionEngine.ValidateChange((XCProtectionActivation*)Inspector);
		}
	}
}
