// Stands in for what the render engine's dialogs show that it works out from the scene, and what it
// works out from a change before it takes it: the popups that name the document's items (its suns,
// lights, neon materials, layers, objects as a light's targets, parallel views), the counts of the
// scene information, a view's kinds of background and the kind that a choice among them gives, the
// heliodon's date and time as text and on their sliders. Each dialog takes them when its data is
// sent (SceneDialog.Derive) or a change is applied (SceneDialog.Change), as RenderApplication sets.
using System;
using System.Collections;
using System.Globalization;
using System.IO;

namespace Renderer
{
	internal static unsafe partial class XCScene
	{
		/// <summary>
		/// The names of the items of the list that Which chooses, in the list's order.
		/// </summary>
		public static ArrayList Names(SceneList List, Predicate<SceneItem> Which)
		{
			return new ArrayList(List.Items.FindAll(Which).ConvertAll(Item => Item.Name));
		}

		public static ArrayList Names(SceneList List, int Type)
		{
			return Names(List, Item => Item.Type == Type);
		}

		private static bool IsNeon(SceneItem Item)
		{
			Engine E = Engine.Instance;
			return Item.Dialog != null && (Item.Dialog.Dialog == (XCDialog*)E.NeonLightShaderContainer.Inspector || Item.Dialog.Dialog == (XCDialog*)E.NeonGlassShaderContainer.Inspector);
		}

		// The views

		/// <summary>
		/// The kinds of background that the background popup names: the index of each is its
		/// ViewDataBase.WEBackgroundType, the last is the insertion's background.
		/// </summary>
		private static readonly string[] BackgroundKinds = { "None", "Gradient", "Image", "3D image", "HDR image", "Insertion" };

		/// <summary>
		/// The popups of a view: the document's suns, lights, neon materials and layers, and the
		/// kinds of background, the view's own chosen.
		/// </summary>
		public static void ViewChoices(void* Data)
		{
			XCViewDataBase* View = (XCViewDataBase*)Data;
			View->mSunsPopup.Set(Names(Heliodons, (int)HeliodonData.WEHeliodonNodeType.eHeliodonNode));
			View->mLightsPopup.Set(Names(Lights, (int)LightData.WEListItemType.eLight));
			View->mNeonShaderPopup.Set(Names(Shaders, IsNeon));
			View->mLayersPopup.Set(Names(Objects, (int)LayerData.WEListItemType.eLayer));
			View->mBackgroundPopup.Set(new ArrayList(BackgroundKinds));
			View->mBackgroundPopupIndex = View->mShowInsertion ? BackgroundKinds.Length - 1 : (int)View->mBackgroundType;
		}

		/// <summary>
		/// A choice in the background popup gives the view its kind of background; the insertion's
		/// is an image that the view shows with its insertion.
		/// </summary>
		public static void ChooseBackground(void* Data, int Action)
		{
			XCViewDataBase* View = (XCViewDataBase*)Data;
			int Index = View->mBackgroundPopupIndex;
			if (Action != (int)ViewDataBase.WEViewAction.kChangeViewBackgroundCombo || Index < 0 || Index >= BackgroundKinds.Length) { return; }
			View->mShowInsertion = Index == BackgroundKinds.Length - 1;
			View->mBackgroundType = View->mShowInsertion ? ViewDataBase.WEBackgroundType.kBackgroundType2DImage : (ViewDataBase.WEBackgroundType)Index;
		}

		/// <summary>
		/// A panorama's parallel views; a node may be made the first one of its panorama unless it is.
		/// </summary>
		public static void PanoramaChoices(SceneItem Shown, void* Data)
		{
			XCPanoramaV2Data* Panorama = (XCPanoramaV2Data*)Data;
			Panorama->mParallelViewsPopup.Set(Names(Views, (int)WEInspectorKind.kWEInspectorOrtho));
			Panorama->mMakeFirstNodeButtonState = Shown != null && Panorama->mIsPanoNode && Panoramas.Children(Shown.ParentID).IndexOf(Shown) > 0;
		}

		// The lights and the heliodons

		/// <summary>
		/// A light may aim at the document's objects; its photometric file names it.
		/// </summary>
		public static void LightChoices(void* Data)
		{
			XCLightData* Light = (XCLightData*)Data;
			Light->mTargetPopup.Set(Names(Objects, (int)LayerData.WEListItemType.eObject));
			string File = Light->mIESPath.Get();
			Light->mIESName.Set(File.Length > 0 ? Path.GetFileNameWithoutExtension(File) : string.Empty);
		}

		/// <summary>
		/// The heliodon's date, a day of its year.
		/// </summary>
		private static DateTime SunDate(XCHeliodonData* Sun)
		{
			int Year = Math.Max(1, Math.Min(9999, Sun->mDateYear));
			int Month = Math.Max(1, Math.Min(12, Sun->mDateMonth));
			return new DateTime(Year, Month, Math.Max(1, Math.Min(DateTime.DaysInMonth(Year, Month), Sun->mDateDay)));
		}

		private static void SetSunDate(XCHeliodonData* Sun, DateTime Date)
		{
			Sun->mDateDay = Date.Day;
			Sun->mDateMonth = Date.Month;
			Sun->mDateYear = Date.Year;
		}

		/// <summary>
		/// A date (day/month) or a time (hours:minutes) typed, or a day of the year or a minute of
		/// the day slid, becomes the heliodon's; a text that is none is left for the one before.
		/// </summary>
		public static void ChangeSunDate(void* Data, int Action)
		{
			XCHeliodonData* Sun = (XCHeliodonData*)Data;
			DateTime Date = SunDate(Sun);
			DateTime Typed;
			switch ((HeliodonData.WEHeliodonAction)Action)
			{
				case HeliodonData.WEHeliodonAction.kChangeSunDate:
					SetSunDate(Sun, new DateTime(Date.Year, 1, 1).AddDays(Math.Max(1, Math.Min(DaysInYear(Date.Year), Sun->mDateSliderValue)) - 1));
					break;
				case HeliodonData.WEHeliodonAction.kChangeSunDateAsString:
					if (DateTime.TryParseExact(Sun->mDateAsString.Get() + "/" + Date.Year.ToString("0000"), "d/M/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out Typed)) { SetSunDate(Sun, Typed); }
					break;
				case HeliodonData.WEHeliodonAction.kChangeSunTimeAsString:
					if (DateTime.TryParseExact(Sun->mTimeAsString.Get(), "H:m", CultureInfo.InvariantCulture, DateTimeStyles.None, out Typed)) { Sun->mDayTimeValue = Typed.Hour * 60 + Typed.Minute; }
					break;
			}
		}

		private static int DaysInYear(int Year)
		{
			return DateTime.IsLeapYear(Year) ? 366 : 365;
		}

		/// <summary>
		/// The heliodon's date and time as text and on their sliders (the days of its year, the
		/// minutes of a day), and the towns of the location dialog.
		/// </summary>
		public static void SunChoices(void* Data)
		{
			XCHeliodonData* Sun = (XCHeliodonData*)Data;
			DateTime Date = SunDate(Sun);
			SetSunDate(Sun, Date);
			Sun->mDateSliderMin = 1;
			Sun->mDateSliderMax = DaysInYear(Date.Year);
			Sun->mDateSliderValue = Date.DayOfYear;
			Sun->mDateAsString.Set(Date.ToString("dd/MM", CultureInfo.InvariantCulture));
			Sun->mDayTimeMin = 0;
			Sun->mDayTimeMax = 24 * 60 - 1;
			Sun->mDayTimeValue = Math.Max(0, Math.Min(Sun->mDayTimeMax, Sun->mDayTimeValue));
			Sun->mTimeAsString.Set(string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}", Sun->mDayTimeValue / 60, Sun->mDayTimeValue % 60));
			Sun->mTownPopup = ((XCLocationData*)Engine.Instance.WSubInspector.LocationContainer.Inspector->Base.Data)->mTownPopup;
		}

		/// <summary>
		/// What the scene information counts of the scene.
		/// </summary>
		public static void SceneCounts(void* Data)
		{
			XCModelInfoDialogData* Info = (XCModelInfoDialogData*)Data;
			Info->mNbLayers = (uint)Names(Objects, (int)LayerData.WEListItemType.eLayer).Count;
			Info->mNbInstances = (uint)Names(Objects, (int)LayerData.WEListItemType.eObject).Count;
			Info->mNbLightGroups = (uint)Names(Lights, (int)LightData.WEListItemType.eLightGroup).Count;
			Info->mNbLights = (uint)Names(Lights, (int)LightData.WEListItemType.eLight).Count;
			Info->mNbHeliodons = (uint)Names(Heliodons, (int)HeliodonData.WEHeliodonNodeType.eHeliodonNode).Count;
		}
	}
}
