// Stands in for the render engine's application as it was created: it made the managed engine's
// objects (document, cameras, sub-inspector, undo/redo, list managers, preferences), every
// container with its native dialog or inspector and its data, and a document whose scene is a few
// views, lights, heliodons, materials, layers with objects and a panorama; then it sent the first
// data (Engine.Update*Data, the lists, UpdateInspector, the preview's size and frame, the units).
// Engine.Init calls it once.
using System.Collections;
using Renderer;
using WCTools;

namespace RenderWindow
{
	internal static unsafe class RenderApplication
	{
		public static void Start()
		{
			WCApplication4* Application = (WCApplication4*)Module1.@new((ulong)sizeof(WCApplication4));
			*Application = new WCApplication4();
			Wrap.Application = Application;

			Engine E = Engine.Instance;
			E.WDocument = new Document();
			E.WDocument.WCatalogManager = new WCCatalogManager();
			E.WCamera = new Camera(Application);
			E.WCamera2D = new Camera2D(Application);
			E.WCameraFinal = new CameraFinal();
			E.WSubInspector = new SubInspector();
			E.WUndoRedo = new UndoRedo(&Application->UndoManager);
			E.WThumbnailMgr = new ThumbnailMgr();
			E.WHeliodonMgr = new HeliodonMgr();
			E.WContextualMenuMgr = new ContextualMenuMgr();
			E.WShaderMgr = new ShaderMgr();
			E.WObjectMgr = new ObjectMgr();
			E.WLightMgr = new LightMgr();
			E.WPanoramaV2Mgr = new PanoramaV2Mgr();
			XCDialog.Apply = XCScene.Apply;

			StartPreferences();
			StartViews();
			StartLights();
			StartShaders();
			StartObjects();
			StartDialogs();
			StartTextures();

			// The first data
			foreach (SceneDialog Entry in Inspectors)
			{
				Entry.Send();
			}
			XCScene.Lights.Send();
			XCScene.Heliodons.Send();
			XCScene.Shaders.Send();
			XCScene.Objects.Send();
			XCScene.Panoramas.Send();
			XCScene.Show(XCScene.CurrentView);
			StartPhysicalCamera(Application);
			// Until the interface gives the preview its area, the preview takes the rendering's size:
			// its first frame is sent.
			XCRenderParameter* Render = (XCRenderParameter*)E.WSubInspector.RenderParamContainer.Inspector->Base.Data;
			XCNavigation.Resize(&Application->Preview, Render->mWidth, Render->mHeight);
			XCPreferencesData* Preferences = (XCPreferencesData*)E.PreferencesContainer.Inspector->Base.Data;
			E.UpdateUnitType(Preferences->mEditFieldUnits);
			E.UpdateUnitAngleType(Preferences->mFocalInDegrees);
		}

		/// <summary>
		/// The dialogs of the main inspectors, whose data the start sends.
		/// </summary>
		private static readonly System.Collections.Generic.List<SceneDialog> Inspectors = new System.Collections.Generic.List<SceneDialog>();

		/// <summary>
		/// Makes a native dialog T holding a D, which the engine knows; it first holds its own
		/// settings, filled by Fill.
		/// </summary>
		private static SceneDialog Dialog<T, D>(out T* Native, SceneDialog.DataHandler Push, SceneDialog.DataHandler Fill) where T : unmanaged where D : unmanaged
		{
			Native = XCDialog.New<T, D>();
			SceneDialog Entry = XCScene.Register((XCDialog*)Native);
			Entry.Push = Push;
			Entry.Shown = XCScene.Item<D>(Entry, null, 0, 0, Fill);
			Entry.Write(Entry.Shown.Values);
			return Entry;
		}

		/// <summary>
		/// An inspector of the main window: its data is sent at start, it shows the items of a list.
		/// </summary>
		private static SceneDialog Inspector<T, D>(out T* Native, SceneDialog.DataHandler Push, WEInspectorKind Kind, SceneDialog.DataHandler Fill) where T : unmanaged where D : unmanaged
		{
			SceneDialog Entry = Dialog<T, D>(out Native, Push, Fill);
			Entry.Inspector = Kind;
			Inspectors.Add(Entry);
			return Entry;
		}

		/// <summary>
		/// The dialog holds the item's data, as for the item selected when the document opened.
		/// </summary>
		private static SceneItem Hold(SceneItem Item)
		{
			Item.Stored = Item.Values;
			Item.Dialog.Shown = Item;
			Item.Dialog.Write(Item.Values);
			return Item;
		}

		/// <summary>
		/// The physical camera of the views (ISO, shutter speed, exposure), sent to the preview.
		/// </summary>
		private static void StartPhysicalCamera(WCApplication4* Application)
		{
			XCPhysicalCameraData* Camera = &Application->PhysicalCamera;
			Camera->mISOMin = 50;
			Camera->mISOMax = 3200;
			Camera->mISOValue = Camera->mISOSliderValue = 100;
			Camera->mShutterSpeedMin = 1;
			Camera->mShutterSpeedMax = 4000;
			Camera->mShutterSpeedValue = Camera->mShutterSpeedSliderValue = 125;
			Camera->mExposureMin = -5;
			Camera->mExposureMax = 5;
			Engine.Instance.WCamera.UpdatePhysicalCameraData(Camera);
		}

		private static ArrayList Popup(params string[] Items)
		{
			return new ArrayList(Items);
		}

		/// <summary>
		/// The towns that the location dialog starts with, and the preferences' default location.
		/// </summary>
		private static readonly string[] Towns = { "Paris", "London", "New York", "Tokyo" };

		private static void StartPreferences()
		{
			Engine E = Engine.Instance;
			XCPreferences4* Preferences;
			SceneDialog Entry = Dialog<XCPreferences4, XCPreferencesData>(out Preferences, null, Data =>
			{
				XCPreferencesData* Values = (XCPreferencesData*)Data;
				Values->mEditFieldUnits = WEUnit.WE_UNIT_METER;
				Values->mUnitsPopup.Set(Popup("-", "mm", "cm", "m", "inch", "foot"));
				Values->mListDefaultOrderMenu.Set(Popup("Standard", "Alphabetical"));
				Values->mLocationPopup.Set(Popup(Towns));
				Values->mLocationTownName.Set(Towns[0]);
				// The types of image that a rendering is written to.
				Values->mFileTypePopup.Set(Popup(XCScene.Extensions(ExtensionTool.GetImageExtensionOut(false))));
				Values->mFileType.Set(Values->mFileTypePopup.Get()[0].ToString());
				Values->mOpenGLDisplayModes.Set(Popup("Fast", "Standard", "High quality"));
				Values->mOpenGLDisplayMode = 1;
				Values->mAutoSaveFrequency = 10;
				Values->mAutoSaveFrequencies.Set(Popup("5", "10", "15", "30", "60"));
				Values->mAutoSaveNbrFile = 3;
				Values->mAutoSaveNbrFiles.Set(Popup("1", "2", "3", "5", "10"));
			});
			// The unit of the edit fields is the unit manager's.
			Entry.Applied = Data => Preferences->UnitManager.Unit = (av_UnitManager.EUnit)((XCPreferencesData*)Data)->mEditFieldUnits;
			Entry.InHistory = false;
			Preferences->UnitManager.Unit = av_UnitManager.EUnit.eUnitMeter;
			Preferences->UnitManager.Precision = 2;
			E.PreferencesContainer = new WCPreferencesContainer();
			E.PreferencesContainer.InitInspector(Preferences, new PreferencesData());
			E.PreferencesContainer.ToManaged(null);
		}

		// The views (each view kind has its inspector), the panoramas and the heliodons

		private static void View(SceneDialog Entry)
		{
			Entry.GetName = Data => ((XCViewDataBase*)Data)->mViewNameString.Get();
			Entry.SetName = (Data, Name) => ((XCViewDataBase*)Data)->mViewNameString.Set(Name);
			Entry.Undoable = Data => ((XCViewDataBase*)Data)->mUndoable;
			Entry.Derive = XCScene.ViewChoices;
			Entry.Change = XCScene.ChooseBackground;
		}

		/// <summary>
		/// A view's position can be typed and locked.
		/// </summary>
		private static void Place(void* Data, double X, double Y)
		{
			XCViewDataBase* View = (XCViewDataBase*)Data;
			View->mCoordinatesState = View->mLockerState = true;
			View->mPositionX = X;
			View->mPositionY = Y;
			View->mPositionZ = 1.7;
		}

		private static void Camera(void* Data, double X, double Y)
		{
			XCViewDataBase* View = (XCViewDataBase*)Data;
			View->mFocalState = true;
			View->mFocalMin = 10;
			View->mFocalMax = 200;
			View->mFocalValue = 35;
			Place(Data, X, Y);
		}

		private static void StartViews()
		{
			Engine E = Engine.Instance;
			XCScene.Views = new ViewList();
			XCScene.Panoramas = new PanoramaList();
			XCScene.Heliodons = new HeliodonList();

			WCPerspectiveInspector* Perspective;
			SceneDialog PerspectiveEntry = Inspector<WCPerspectiveInspector, XCPerspectiveData>(out Perspective, Data => E.UpdatePerspectiveData((XCPerspectiveData*)Data), WEInspectorKind.kWEInspectorPerspective, null);
			View(PerspectiveEntry);
			E.PerspectiveContainer = new WCPerspectiveContainer();
			E.PerspectiveContainer.InitInspector(Perspective, new PerspectiveData());

			WCParallelInspector* Parallel;
			SceneDialog ParallelEntry = Inspector<WCParallelInspector, XCParallelViewData>(out Parallel, Data => E.UpdateParallelData((XCParallelViewData*)Data), WEInspectorKind.kWEInspectorOrtho, null);
			View(ParallelEntry);
			E.ParallelContainer = new WCParallelContainer();
			E.ParallelContainer.InitInspector(Parallel, new ParallelData());

			WCAnimationInspector* Animation;
			SceneDialog AnimationEntry = Inspector<WCAnimationInspector, XCAnimationData>(out Animation, Data => E.UpdateAnimationData((XCAnimationData*)Data), WEInspectorKind.kWEInspectorAnimation, null);
			View(AnimationEntry);
			E.AnimationContainer = new WCAnimationContainer();
			E.AnimationContainer.InitInspector(Animation, new AnimationData());

			WCVRObjectInspector* VRObject;
			SceneDialog VRObjectEntry = Inspector<WCVRObjectInspector, XCVRObjectData>(out VRObject, Data => E.UpdateVRObjectData((XCVRObjectData*)Data), WEInspectorKind.kWEInspectorObjectVR, null);
			View(VRObjectEntry);
			E.VRObjectContainer = new WCVRObjectContainer();
			E.VRObjectContainer.InitInspector(VRObject, new VRObjectData());

			WCInsertionInspector* Insertion;
			// No view of the document is an insertion yet: its inspector holds a camera of its own.
			SceneDialog InsertionEntry = Inspector<WCInsertionInspector, XCInsertionViewData>(out Insertion, Data => E.UpdateInsertionViewData((XCInsertionViewData*)Data), WEInspectorKind.kWEInspectorPerspective, Data => Camera(Data, 0, -10));
			View(InsertionEntry);
			E.InsertionContainer = new WCInsertionViewContainer();
			E.InsertionContainer.InitInspector(Insertion, new InsertionViewData());

			WCPanoramaV2Inspector* Panorama;
			SceneDialog PanoramaEntry = Inspector<WCPanoramaV2Inspector, XCPanoramaV2Data>(out Panorama, Data => E.UpdatePanoramaV2Data((XCPanoramaV2Data*)Data), WEInspectorKind.kWEInspectorPanorama, null);
			View(PanoramaEntry);
			PanoramaEntry.Derive = Data =>
			{
				XCScene.ViewChoices(Data);
				XCScene.PanoramaChoices(PanoramaEntry.Shown, Data);
			};
			E.PanoramaV2Container = new WCPanoramaV2Container();
			E.PanoramaV2Container.InitInspector(Panorama, new PanoramaV2Data());

			WCHeliodonInspector* Heliodon;
			SceneDialog HeliodonEntry = Inspector<WCHeliodonInspector, XCHeliodonData>(out Heliodon, Data => E.UpdateHeliodonData((XCHeliodonData*)Data), WEInspectorKind.kWEInspectorHeliodon, null);
			HeliodonEntry.GetName = Data => ((XCHeliodonData*)Data)->mName.Get();
			HeliodonEntry.SetName = (Data, Name) => ((XCHeliodonData*)Data)->mName.Set(Name);
			HeliodonEntry.Undoable = Data => ((XCHeliodonData*)Data)->mUndoable;
			HeliodonEntry.Derive = XCScene.SunChoices;
			HeliodonEntry.Change = XCScene.ChangeSunDate;
			E.HeliodonContainer = new WCHeliodonContainer();
			E.HeliodonContainer.InitInspector(Heliodon, new HeliodonData());

			int PerspectiveType = (int)WEInspectorKind.kWEInspectorPerspective;
			SceneItem First = XCScene.Views.Add(XCScene.Item<XCPerspectiveData>(PerspectiveEntry, "Perspective 1", PerspectiveType, 0, Data => Camera(Data, 0, -10)));
			SceneItem Second = XCScene.Views.Add(XCScene.Item<XCPerspectiveData>(PerspectiveEntry, "Perspective 2", PerspectiveType, 0, Data => Camera(Data, 10, -10)));
			SceneItem Front = XCScene.Views.Add(XCScene.Item<XCParallelViewData>(ParallelEntry, "Parallel 1", (int)WEInspectorKind.kWEInspectorOrtho, 0, Data =>
			{
				XCParallelViewData* Values = (XCParallelViewData*)Data;
				Place(Data, 0, -30);
				Values->mProjectedViewTypeState = Values->mModelWidthState = Values->mZAxisRotationState = true;
				Values->mModelWidth = 20;
			}));
			SceneItem Walk = XCScene.Views.Add(XCScene.Item<XCAnimationData>(AnimationEntry, "Animation 1", (int)WEInspectorKind.kWEInspectorAnimation, 0, Data => Camera(Data, 0, -20)));
			SceneItem Turn = XCScene.Views.Add(XCScene.Item<XCVRObjectData>(VRObjectEntry, "VR Object 1", (int)WEInspectorKind.kWEInspectorObjectVR, 0, Data =>
			{
				XCVRObjectData* Values = (XCVRObjectData*)Data;
				Camera(Data, 0, -15);
				Values->mNavigationState = Values->mHpanStepState = Values->mVpanStepState = true;
				Values->mHpanStep = 36;
				Values->mVpanStep = 1;
				Values->mRadius = 15;
			}));
			First.IsSelected = true;
			XCScene.CurrentView = Hold(First);
			Hold(Front);
			Hold(Walk);
			Hold(Turn);

			int Node = (int)PanoramaV2Data.WEListItemType.ePanoramaV2Node;
			SceneDialog.DataHandler AtNode = Data =>
			{
				Place(Data, 0, 0);
				((XCPanoramaV2Data*)Data)->mIsPanoNode = true;
			};
			SceneItem Pano = XCScene.Panoramas.Add(XCScene.Item<XCPanoramaV2Data>(PanoramaEntry, "Panorama 1", (int)PanoramaV2Data.WEListItemType.ePanoramaV2, 0, Data => Place(Data, 0, 0)));
			SceneItem Station = XCScene.Panoramas.Add(XCScene.Item<XCPanoramaV2Data>(PanoramaEntry, "Node 1", Node, Pano.ID, AtNode));
			XCScene.Panoramas.Add(XCScene.Item<XCPanoramaV2Data>(PanoramaEntry, "Node 2", Node, Pano.ID, AtNode));
			Station.IsSelected = true;
			Hold(Station);

			SceneDialog.DataHandler Sun = Data =>
			{
				XCHeliodonData* Values = (XCHeliodonData*)Data;
				Values->mLocationType = HeliodonData.HeliodonPlacement.kByDateAndPlace;
				Values->mDateDay = 21;
				Values->mDateMonth = 6;
				Values->mDateYear = 2020;
				Values->mDayTimeValue = 12 * 60;
				Values->mSunPowerMax = Values->mSkyPowerMax = Values->mLensflareSizeMax = Values->mGodRayMax = 100;
				Values->mSunSaturationMax = Values->mSkySaturationMax = 2;
				Values->mSunPowerValue = Values->mSkyPowerValue = Values->mLensflareSizeValue = 50;
				Values->mSunSaturationValue = Values->mSkySaturationValue = 1;
			};
			int ViewNode = (int)HeliodonData.WEHeliodonNodeType.eViewNode;
			SceneItem Summer = XCScene.Heliodons.Add(XCScene.Item<XCHeliodonData>(HeliodonEntry, "Heliodon 1", (int)HeliodonData.WEHeliodonNodeType.eHeliodonNode, 0, Sun));
			SceneItem Other = XCScene.Heliodons.Add(XCScene.Item<XCHeliodonData>(HeliodonEntry, "Heliodon 2", (int)HeliodonData.WEHeliodonNodeType.eHeliodonNode, 0, Sun));
			foreach (SceneItem View in new[] { First, Front, Walk, Turn })
			{
				XCScene.Heliodons.Add(new SceneItem { ID = XCScene.NewID(), ParentID = Summer.ID, Name = View.Name, Type = ViewNode, Link = View });
			}
			XCScene.Heliodons.Add(new SceneItem { ID = XCScene.NewID(), ParentID = Other.ID, Name = Second.Name, Type = ViewNode, Link = Second });
			Summer.IsSelected = true;
			Hold(Summer);
		}

		private static void StartLights()
		{
			Engine E = Engine.Instance;
			XCScene.Lights = new LightList();
			WCLightInspector* Light;
			SceneDialog Entry = Inspector<WCLightInspector, XCLightData>(out Light, Data => E.UpdateLightData((XCLightData*)Data), WEInspectorKind.kWEInspectorLight, null);
			Entry.GetName = Data => ((XCLightData*)Data)->mName.Get();
			Entry.SetName = (Data, Name) => ((XCLightData*)Data)->mName.Set(Name);
			Entry.Undoable = Data => ((XCLightData*)Data)->mUndoable;
			E.LightContainer = new WCLightContainer();
			E.LightContainer.InitInspector(Light, new LightData());

			Entry.Derive = XCScene.LightChoices;
			SceneItem Group = XCScene.Lights.Add(XCScene.Item<XCLightData>(null, "Group 1", (int)LightData.WEListItemType.eLightGroup, 0, null));
			SceneItem First = XCScene.Lights.Add(XCScene.Item<XCLightData>(Entry, "Light 1", (int)LightData.WEListItemType.eLight, Group.ID, Data => Lamp(Data, true)));
			XCScene.Lights.Add(XCScene.Item<XCLightData>(Entry, "Light 2", (int)LightData.WEListItemType.eLight, Group.ID, Data => Lamp(Data, false)));
			First.IsSelected = true;
			Hold(First);
		}

		/// <summary>
		/// A light of the scene: a spot aims at a target, within an angle, with a fall-off and a
		/// visible cone; the other lights shine all around, through a photometric file if one is
		/// given.
		/// </summary>
		private static void Lamp(void* Data, bool Spot)
		{
			XCLightData* Values = (XCLightData*)Data;
			Values->mNameState = Values->mOnOffState = Values->mOnOff = true;
			Values->mLightColorState = true;
			Values->mLightColorRed = Values->mLightColorGreen = Values->mLightColorBlue = 255;
			Values->mPowerState = true;
			Values->mPowerMin = Values->mPowerSliderMin = 0;
			Values->mPowerMax = Values->mPowerSliderMax = 100;
			Values->mPowerValue = Values->mPowerSliderValue = 50;
			Values->mShadowBoxState = Values->mShadowBox = true;
			Values->mShadowDensityState = true;
			Values->mShadowDensityMax = 100;
			Values->mShadowDensityValue = 100;
			Values->mLensflareFlagState = Values->mLensflareState = true;
			Values->mLensflareSizeMax = 100;
			Values->mLensflareSizeValue = 50;
			Values->mPositionState = Values->mLockerState = true;
			Values->mPositionX = Spot ? 2 : -2;
			Values->mPositionZ = 3;
			Values->mNearFarDistanceState = true;
			Values->mNearDistance = 0.1;
			Values->mFarDistance = 20;
			Values->mSpotAngleState = Values->mFallofState = Values->mTargetState = Values->mLightConeBoxState = Values->mLightConeState = Spot;
			Values->mAIESConfigurationState = !Spot;
			if (Spot)
			{
				Values->mSpotAngleSliderMin = 1;
				Values->mSpotAngleSliderMax = 179;
				Values->mSpotAngleValue = Values->mSpotAngleSlider = 45;
				Values->mFallofMax = 100;
				Values->mFallofValue = 20;
				Values->mLightConeMax = 100;
				Values->mLightConeValue = 50;
				Values->mTargetX = 2;
			}
			// One flag per control: a single light leaves none undefined.
			Values->mUseUndefinedValue.Set(new bool[System.Enum.GetValues(typeof(WELightControl)).Length]);
		}

		// The materials: each shader has its inspector, a part of the shader inspector.

		/// <summary>
		/// A new item of the kind, named so, holding the kind's first settings (its dialog's data as
		/// Fill made it), added to the list.
		/// </summary>
		private static SceneItem Add(SceneList List, SceneDialog Kind, string Name, int Type, ulong Parent)
		{
			return List.Add(XCScene.NewItem(Kind, List, Name, Type, Parent, false));
		}

		/// <summary>
		/// The refraction indexes that the refraction popups offer, and the value each stands for.
		/// </summary>
		private static readonly string[] Refractions = { "Air (1.00)", "Water (1.33)", "Glass (1.50)", "Crystal (2.00)", "Diamond (2.42)" };
		private static readonly double[] RefractionValues = { 1, 1.33, 1.5, 2, 2.42 };

		/// <summary>
		/// The projections of a texture on an object; the last one, the object's own UV mapping.
		/// </summary>
		private static ArrayList Projections()
		{
			return Popup("Planar", "Cubic", "Cylindrical", "Spherical", "UV");
		}

		/// <summary>
		/// The settings that the Dosch, Dosch Fresnel, multi-texture and Wang tiles data begin with,
		/// each set here at the same place in the four (colour merging, rotation, size, reflection,
		/// shininess, bump, normal).
		/// </summary>
		private static void Texture(void* Data)
		{
			XCDoschShaderData* Values = (XCDoschShaderData*)Data;
			Values->mColorMergingState = Values->mRotationState = Values->mSizeState = true;
			Values->mSizeMin = 0.01;
			Values->mSizeMax = 100;
			Values->mSizeValue = Values->mSizeSliderValue = 1;
			Values->mReflectionState = Values->mShininessState = Values->mBumpState = Values->mNormalState = true;
			Values->mReflectionMax = Values->mShininessMax = Values->mBumpMax = Values->mNormalMax = 100;
			Values->mShininessValue = Values->mShininessSliderValue = Values->mBumpValue = 20;
		}

		/// <summary>
		/// The settings that the Fresnel water, Fresnel glazing and transparent Fresnel data begin
		/// with, in the same order (reflection, shininess, transparency, refraction).
		/// </summary>
		private static void Fresnel(void* Data, int Refraction)
		{
			XCTransparentFresnelShaderData* Values = (XCTransparentFresnelShaderData*)Data;
			Values->mReflectionState = Values->mShininessState = Values->mTransparencyState = Values->mRefractionState = true;
			Values->mShininessMax = 100;
			Values->mShininessValue = Values->mShininessSliderValue = 80;
			Values->mTransparencyColorRed = Values->mTransparencyColorGreen = Values->mTransparencyColorBlue = 230;
			Values->mRefractionPopup.Set(Popup(Refractions));
			Values->mRefractionIndex = Refraction;
			Values->mRefractionValue = RefractionValues[Refraction];
		}

		private static SceneDialog Shader<T, D>(out T* Native, SceneDialog.DataHandler Push, string Title, WEUISubMessage? Part, SceneDialog.DataHandler Settings = null) where T : unmanaged where D : unmanaged
		{
			SceneDialog.DataHandler Fill = Settings;
			if (Part.HasValue) { Fill = Data => { ((XCBaseShaderData*)Data)->mActualShader = Part.Value; if (Settings != null) { Settings(Data); } }; }
			SceneDialog Entry = Inspector<T, D>(out Native, Push, WEInspectorKind.kWEInspectorShader, Fill);
			Entry.Title = Title;
			Entry.GetName = Data => ((XCBaseShaderData*)Data)->mMaterialName.Get();
			Entry.SetName = (Data, Name) => ((XCBaseShaderData*)Data)->mMaterialName.Set(Name);
			Entry.Undoable = Data => ((XCBaseShaderData*)Data)->mUndoable;
			if (Part.HasValue) { Entry.ShowPart = () => Engine.Instance.UpdateSubShader(Part.Value); }
			return Entry;
		}

		private static void StartShaders()
		{
			Engine E = Engine.Instance;
			XCScene.Shaders = new ShaderList();

			WCDefaultShaderInspector* Default;
			SceneDialog DefaultEntry = Shader<WCDefaultShaderInspector, XCDefaultShaderData>(out Default, Data => E.UpdateDefaultShaderData((XCDefaultShaderData*)Data), "Default", WEUISubMessage.DefaultShaderInspectorIndex, Data =>
			{
				XCDefaultShaderData* Values = (XCDefaultShaderData*)Data;
				Values->mAmbientState = Values->mShininessState = Values->mRefractionState = true;
				Values->mAmbientMax = Values->mShininessMax = Values->mNeonPowerMax = 100;
				Values->mAmbientValue = Values->mShininessValue = Values->mShininessSliderValue = 20;
				Values->mRefractionPopup.Set(Popup(Refractions));
				Values->mRefractionValue = RefractionValues[0];
			});
			XCScene.MaterialKind = DefaultEntry;
			E.DefaultShaderContainer = new WCDefaultShaderContainer();
			E.DefaultShaderContainer.InitInspector(Default, new DefaultShaderData());

			WCDoschShaderInspector* Dosch;
			SceneDialog DoschEntry = Shader<WCDoschShaderInspector, XCDoschShaderData>(out Dosch, Data => E.UpdateDoschShaderData((XCDoschShaderData*)Data), "Dosch", WEUISubMessage.DoschShaderInspectorIndex, Data =>
			{
				XCDoschShaderData* Values = (XCDoschShaderData*)Data;
				Texture(Data);
				Values->mTransparencyValueState = Values->mAmbientState = Values->mProjectionState = Values->mUVProjectionState = Values->mReliefState = true;
				Values->mTransparencyMax = Values->mAmbientMax = Values->mReliefMax = 100;
				Values->mAmbientValue = 20;
				Values->mProjection.Set(Projections());
				Values->mUVProjectionIndex = 4;
			});
			E.DoschShaderContainer = new WCDoschShaderContainer();
			E.DoschShaderContainer.InitInspector(Dosch, new DoschShaderData());

			WCExpertShaderInspector* Expert;
			SceneDialog ExpertEntry = Shader<WCExpertShaderInspector, XCExpertShaderData>(out Expert, Data => E.UpdateExpertShaderData((XCExpertShaderData*)Data), "Expert", WEUISubMessage.ExpertShaderInspectorIndex, Data =>
			{
				XCExpertShaderData* Values = (XCExpertShaderData*)Data;
				Values->mDiffuseColorState = Values->mAmbientState = Values->mReflectionColorState = Values->mShininessState = true;
				Values->mTransparencyColorState = Values->mRefractionState = Values->mNeonColorState = Values->mNeonPowerState = true;
				Values->mAmbientMax = Values->mShininessMax = Values->mNeonPowerMax = 100;
				Values->mAmbientValue = Values->mShininessValue = Values->mShininessSliderValue = 20;
				Values->mRefractionPopup.Set(Popup(Refractions));
				Values->mRefractionValue = RefractionValues[0];
			});
			E.ExpertShaderContainer = new WCExpertShaderContainer();
			E.ExpertShaderContainer.InitInspector(Expert, new ExpertShaderData());

			WCFresnelWaterShaderInspector* Water;
			SceneDialog WaterEntry = Shader<WCFresnelWaterShaderInspector, XCFresnelWaterShaderData>(out Water, Data => E.UpdateFresnelWaterShaderData((XCFresnelWaterShaderData*)Data), "FresnelWater", WEUISubMessage.FresnelWaterShaderInspectorIndex, Data =>
			{
				XCFresnelWaterShaderData* Values = (XCFresnelWaterShaderData*)Data;
				Fresnel(Data, 1);
				Values->mWaveSizeState = Values->mFlatnessState = Values->mAnimState = true;
				Values->mWaveSizeMax = Values->mFlatnessMax = Values->mAnimMax = 100;
				Values->mWaveSize = 20;
				Values->mFlatnessValue = 50;
				Values->mAnimValue = 10;
			});
			E.FresnelWaterShaderContainer = new WCFresnelWaterShaderContainer();
			E.FresnelWaterShaderContainer.InitInspector(Water, new FresnelWaterShaderData());

			WCGlazingShaderInspector* Glazing;
			SceneDialog GlazingEntry = Shader<WCGlazingShaderInspector, XCGlazingShaderData>(out Glazing, Data => E.UpdateGlazingShaderData((XCGlazingShaderData*)Data), "Glazing", WEUISubMessage.FresnelGlazingShaderInspectorIndex, Data =>
			{
				XCGlazingShaderData* Values = (XCGlazingShaderData*)Data;
				Fresnel(Data, 2);
				Values->mDistortionSizeState = Values->mWindowsPaneAutoDetectionState = Values->mXYProportionState = Values->mFlatnessState = true;
				Values->mDistorsionSize = 1;
				Values->mXYProportionMin = 0.1;
				Values->mXYProportionMax = 10;
				Values->mXYProportionValue = 1;
				Values->mFlatnessMax = Values->mFlatnessValue = 100;
			});
			E.GlazingShaderContainer = new WCGlazingShaderContainer();
			E.GlazingShaderContainer.InitInspector(Glazing, new GlazingShaderData());

			WCGranulatedGlassShaderInspector* Granulated;
			SceneDialog GranulatedEntry = Shader<WCGranulatedGlassShaderInspector, XCGranulatedGlassShaderData>(out Granulated, Data => E.UpdateGranulatedGlassShaderData((XCGranulatedGlassShaderData*)Data), "GranulatedGlass", WEUISubMessage.GranulatedGlassShaderInspectorIndex, Data =>
			{
				XCGranulatedGlassShaderData* Values = (XCGranulatedGlassShaderData*)Data;
				Values->mTransparencyColorState = Values->mReflectionColorState = Values->mReflectionShininessSliderState = Values->mRefractionShininessSliderState = true;
				Values->mReflectionShininessMax = Values->mRefractionShininessMax = 100;
				Values->mReflectionShininessValue = Values->mReflectionShininessSliderValue = Values->mRefractionShininessValue = Values->mRefractionShininessSliderValue = 50;
			});
			E.GranulatedGlassShaderContainer = new WCGranulatedGlassShaderContainer();
			E.GranulatedGlassShaderContainer.InitInspector(Granulated, new GranulatedGlassShaderData());

			WCNeonGlassShaderInspector* NeonGlass;
			SceneDialog NeonGlassEntry = Shader<WCNeonGlassShaderInspector, XCNeonGlassShaderData>(out NeonGlass, Data => E.UpdateNeonGlassShaderData((XCNeonGlassShaderData*)Data), "NeonGlass", WEUISubMessage.NeonGlassShaderInspectorIndex, Data =>
			{
				XCNeonGlassShaderData* Values = (XCNeonGlassShaderData*)Data;
				Values->mColorState = Values->mLightingPowerState = Values->mTransparencyState = Values->mRefractionState = Values->mReflectionState = Values->mShininessState = true;
				Values->mLightingPowerMax = Values->mReflectionSliderMax = Values->mShininessMax = 100;
				Values->mLightingPowerValue = Values->mLightingPowerSliderValue = 50;
				Values->mReflectionValue = Values->mReflectionSliderValue = Values->mShininessValue = Values->mShininessSliderValue = 20;
				Values->mRefractionPopup.Set(Popup(Refractions));
				Values->mRefractionIndex = 2;
				Values->mRefractionValue = RefractionValues[2];
			});
			E.NeonGlassShaderContainer = new WCNeonGlassShaderContainer();
			E.NeonGlassShaderContainer.InitInspector(NeonGlass, new NeonGlassShaderData());

			WCNeonLightShaderInspector* NeonLight;
			SceneDialog NeonLightEntry = Shader<WCNeonLightShaderInspector, XCNeonLightShaderData>(out NeonLight, Data => E.UpdateNeonLightShaderData((XCNeonLightShaderData*)Data), "NeonLight", WEUISubMessage.NeonLightShaderInspectorIndex, Data =>
			{
				XCNeonLightShaderData* Values = (XCNeonLightShaderData*)Data;
				Values->mColorState = Values->mLightingPowerState = true;
				Values->mColorRed = Values->mColorGreen = Values->mColorBlue = 255;
				Values->mLightingPowerMax = 100;
				Values->mLightingPowerValue = Values->mLightingPowerSliderValue = 50;
			});
			E.NeonLightShaderContainer = new WCNeonLightShaderContainer();
			E.NeonLightShaderContainer.InitInspector(NeonLight, new NeonLightShaderData());

			WCBillboardTextureMappingInspector* Billboard;
			SceneDialog BillboardEntry = Shader<WCBillboardTextureMappingInspector, XCBillboardTextureMappingData>(out Billboard, Data => E.UpdateBillboardTextureMappingData((XCBillboardTextureMappingData*)Data), "BillboardTextureMapping", WEUISubMessage.BillboardTextureMappingInspectorIndex, Data =>
			{
				XCBillboardTextureMappingData* Values = (XCBillboardTextureMappingData*)Data;
				Values->mSizeState = Values->mColorState = Values->mFlipState = Values->mTransparencyState = Values->mWidthHeightLinked = true;
				Values->mWidth = 1;
				Values->mHeight = 2;
				Values->mBrightnessSliderMin = Values->mContrastSliderMin = -100;
				Values->mBrightnessSliderMax = Values->mContrastSliderMax = Values->mTransparencySliderMax = 100;
			});
			E.BillboardTextureMappingContainer = new WCBillboardTextureMappingContainer();
			E.BillboardTextureMappingContainer.InitInspector(Billboard, new BillboardTextureMappingData());

			WCDiffusFresnelShaderInspector* Diffus;
			SceneDialog DiffusEntry = Shader<WCDiffusFresnelShaderInspector, XCDiffusFresnelShaderData>(out Diffus, Data => E.UpdateDiffusFresnelShaderData((XCDiffusFresnelShaderData*)Data), "DiffusFresnel", WEUISubMessage.DiffusFresnelShaderInspectorIndex, Data =>
			{
				XCDiffusFresnelShaderData* Values = (XCDiffusFresnelShaderData*)Data;
				Values->mDiffuseColorState = Values->mReflectionState = Values->mShininessState = Values->mRefractionState = true;
				Values->mShininessMax = 100;
				Values->mShininessValue = Values->mShininessSliderValue = 80;
				Values->mRefractionPopup.Set(Popup(Refractions));
				Values->mRefractionIndex = 2;
				Values->mRefractionValue = RefractionValues[2];
			});
			E.DiffusFresnelShaderContainer = new WCDiffusFresnelShaderContainer();
			E.DiffusFresnelShaderContainer.InitInspector(Diffus, new DiffusFresnelShaderData());

			WCTransparentFresnelShaderInspector* Transparent;
			SceneDialog TransparentEntry = Shader<WCTransparentFresnelShaderInspector, XCTransparentFresnelShaderData>(out Transparent, Data => E.UpdateTransparentFresnelShaderData((XCTransparentFresnelShaderData*)Data), "TransparentFresnel", WEUISubMessage.TransparentFresnelShaderInspectorIndex, Data => Fresnel(Data, 2));
			E.TransparentFresnelShaderContainer = new WCTransparentFresnelShaderContainer();
			E.TransparentFresnelShaderContainer.InitInspector(Transparent, new TransparentFresnelShaderData());

			WCDoschFresnelShaderInspector* DoschFresnel;
			SceneDialog DoschFresnelEntry = Shader<WCDoschFresnelShaderInspector, XCDoschFresnelShaderData>(out DoschFresnel, Data => E.UpdateDoschFresnelShaderData((XCDoschFresnelShaderData*)Data), "DoschFresnel", WEUISubMessage.DoschFresnelShaderInspectorIndex, Data =>
			{
				XCDoschFresnelShaderData* Values = (XCDoschFresnelShaderData*)Data;
				Texture(Data);
				Values->mTransparencyValueState = Values->mRefractionState = Values->mAmbientState = Values->mProjectionState = Values->mUVProjectionState = Values->mReliefState = true;
				Values->mTransparencyMax = Values->mAmbientMax = Values->mReliefMax = 100;
				Values->mAmbientValue = 20;
				Values->mRefractionPopup.Set(Popup(Refractions));
				Values->mRefractionIndex = 2;
				Values->mRefractionValue = RefractionValues[2];
				Values->mProjection.Set(Projections());
				Values->mUVProjectionIndex = 4;
			});
			E.DoschFresnelShaderContainer = new WCDoschFresnelShaderContainer();
			E.DoschFresnelShaderContainer.InitInspector(DoschFresnel, new DoschFresnelShaderData());

			WCAltitudeShaderInspector* Altitude;
			Shader<WCAltitudeShaderInspector, XCAltitudeShaderData>(out Altitude, Data => E.UpdateAltitudeShaderData((XCAltitudeShaderData*)Data), "Altitude", null);
			E.AltitudeShaderContainer = new WCAltitudeShaderContainer();
			E.AltitudeShaderContainer.InitInspector(Altitude, new AltitudeShaderData());

			WCMultiTextureShaderInspector* MultiTexture;
			SceneDialog MultiTextureEntry = Shader<WCMultiTextureShaderInspector, XCMultiTextureShaderData>(out MultiTexture, Data => E.UpdateMultiTextureShaderData((XCMultiTextureShaderData*)Data), "MultiTexture", WEUISubMessage.MultiTextureShaderInspectorIndex, Data =>
			{
				XCMultiTextureShaderData* Values = (XCMultiTextureShaderData*)Data;
				Texture(Data);
				Values->mThreshold1State = Values->mThreshold2State = Values->mTransitionState = true;
				Values->mThreshold1Max = Values->mThreshold2Max = Values->mTransitionMax = 100;
				Values->mThreshold1Value = 30;
				Values->mThreshold2Value = 70;
				Values->mTransitionValue = 50;
				Values->mRandomSeedMax = 1000;
				Values->mRandomSeedValue = 1;
				Values->mScaleMin = 0.1;
				Values->mScaleMax = 10;
				Values->mScaleValue = 1;
				Values->mProjection.Set(Projections());
			});
			E.MultiTextureShaderContainer = new WCMultiTextureShaderContainer();
			E.MultiTextureShaderContainer.InitInspector(MultiTexture, new MultiTextureShaderData());

			WCWangTilesShaderInspector* WangTiles;
			SceneDialog WangTilesEntry = Shader<WCWangTilesShaderInspector, XCWangTilesShaderData>(out WangTiles, Data => E.UpdateWangTilesShaderData((XCWangTilesShaderData*)Data), "WangTiles", WEUISubMessage.WangTilesShaderInspectorIndex, Data =>
			{
				XCWangTilesShaderData* Values = (XCWangTilesShaderData*)Data;
				Texture(Data);
				Values->mTransparencyValueState = Values->mAmbientState = Values->mProjectionState = true;
				Values->mTransparencyMax = Values->mAmbientMax = 100;
				Values->mAmbientValue = 20;
				Values->mProjection.Set(Projections());
				Values->mRandomSeedMax = 1000;
				Values->mRandomSeedValue = 1;
			});
			E.WangTilesShaderContainer = new WCWangTilesShaderContainer();
			E.WangTilesShaderContainer.InitInspector(WangTiles, new WangTilesShaderData());

			WCMaxwellShaderInspector* Maxwell;
			SceneDialog MaxwellEntry = Shader<WCMaxwellShaderInspector, XCMaxwellShaderData>(out Maxwell, Data => E.UpdateMaxwellShaderData((XCMaxwellShaderData*)Data), "Maxwell", WEUISubMessage.MaxwellShaderInspectorIndex, Data =>
			{
				XCMaxwellShaderData* Values = (XCMaxwellShaderData*)Data;
				Values->mDiffuseState = Values->mReflexionState = Values->mTransparencyState = Values->mMetallicityState = true;
				Values->mGlossyState = Values->mReflexionPercentState = Values->mAttenuationDistanceState = true;
				Values->mMetallicityMax = Values->mGlossyMax = Values->mReflexionPercentMax = 100;
				Values->mGlossyValue = Values->mGlossySliderValue = Values->mReflexionPercentValue = Values->mReflexionPercentSliderValue = 50;
				Values->mAttenuationDistanceValue = 1;
			});
			E.MaxwellShaderContainer = new WCMaxwellShaderContainer();
			E.MaxwellShaderContainer.InitInspector(Maxwell, new MaxwellShaderData());

			WCMatteShadowShaderInspector* MatteShadow;
			SceneDialog MatteShadowEntry = Shader<WCMatteShadowShaderInspector, XCMatteShadowShaderData>(out MatteShadow, Data => E.UpdateMatteShadowShaderData((XCMatteShadowShaderData*)Data), "MatteShadow", WEUISubMessage.MatteShadowShaderInspectorIndex, Data =>
			{
				XCMatteShadowShaderData* Values = (XCMatteShadowShaderData*)Data;
				Values->mShadowTransparencyState = true;
				Values->mShadowTransparencyMax = 100;
				Values->mShadowTransparencyValue = 50;
			});
			E.MatteShadowShaderContainer = new WCMatteShadowShaderContainer();
			E.MatteShadowShaderContainer.InitInspector(MatteShadow, new MatteShadowShaderData());

			WCGrassShaderInspector* Grass;
			Shader<WCGrassShaderInspector, XCGrassShaderData>(out Grass, Data => E.UpdateGrassShaderData((XCGrassShaderData*)Data), "Grass", null);
			E.GrassShaderContainer = new WCGrassShaderContainer();
			E.GrassShaderContainer.InitInspector(Grass, new GrassShaderData());

			// One material of each kind that the shader inspector shows; the billboard's material
			// holds its image, a texture that the billboard texture mapping shows.
			int Material = (int)ShaderData.WEListItemType.eInstance;
			SceneItem Brick = Add(XCScene.Shaders, DefaultEntry, "Brick", Material, 0);
			SceneItem Glass = Add(XCScene.Shaders, DiffusEntry, "Glass", Material, 0);
			SceneItem Pool = Add(XCScene.Shaders, WaterEntry, "Water", Material, 0);
			SceneItem Person = Add(XCScene.Shaders, DefaultEntry, "Billboard", Material, 0);
			Hold(Add(XCScene.Shaders, BillboardEntry, "Person", (int)ShaderData.WEListItemType.eTexture, Person.ID));
			Hold(Add(XCScene.Shaders, DoschEntry, "Tiles", Material, 0));
			Hold(Add(XCScene.Shaders, DoschFresnelEntry, "Granite", Material, 0));
			Hold(Add(XCScene.Shaders, ExpertEntry, "Metal", Material, 0));
			Hold(Add(XCScene.Shaders, GlazingEntry, "Window", Material, 0));
			Hold(Add(XCScene.Shaders, GranulatedEntry, "Frosted glass", Material, 0));
			Hold(Add(XCScene.Shaders, MatteShadowEntry, "Shadow catcher", Material, 0));
			Hold(Add(XCScene.Shaders, MaxwellEntry, "Gold", Material, 0));
			Hold(Add(XCScene.Shaders, MultiTextureEntry, "Lawn", Material, 0));
			Hold(Add(XCScene.Shaders, NeonGlassEntry, "Neon tube", Material, 0));
			Hold(Add(XCScene.Shaders, NeonLightEntry, "Lamp", Material, 0));
			Hold(Add(XCScene.Shaders, TransparentEntry, "Plastic", Material, 0));
			Hold(Add(XCScene.Shaders, WangTilesEntry, "Paving", Material, 0));
			Brick.IsSelected = true;
			Hold(Brick);
			Hold(Glass);
			Hold(Pool);
		}

		/// <summary>
		/// The texture of a material: the dimension dialog holds its mapping, which the texture
		/// mapping part of the shader inspector shows when it is selected.
		/// </summary>
		private static void StartTextures()
		{
			SceneDialog Entry = XCScene.Find((XCDialog*)Engine.Instance.WSubInspector.TMDimensionContainer.Inspector);
			Entry.Inspector = WEInspectorKind.kWEInspectorShader;
			Entry.Title = "TextureMapping";
			Entry.ShowPart = () => Engine.Instance.UpdateSubShader(WEUISubMessage.TextureMappingInspectorIndex);
			Hold(XCScene.Shaders.Add(XCScene.Item<XCTextureMappingData>(Entry, "Brick texture", (int)ShaderData.WEListItemType.eTexture, XCScene.Shaders.Items.Find(Item => Item.Name == "Brick").ID, Data =>
			{
				XCTextureMappingData* Values = (XCTextureMappingData*)Data;
				Values->mSizeState = Values->mScaleSliderState = Values->mAutoAdjustState = Values->mRepeatState = true;
				Values->mXMirrorState = Values->mYMirrorState = Values->mFlipState = Values->mSpacingState = true;
				Values->mWidth = Values->mHeight = 1;
				Values->mWidthHeightLinked = Values->mSpacingLinked = Values->mHRepeat = Values->mVRepeat = true;
				Values->mScaleMin = 0.1;
				Values->mScaleMax = 10;
				Values->mScaleValue = 1;
			})));
			Entry.Send();
		}

		// The layers and their objects

		/// <summary>
		/// An object of any kind: its coordinates, lock, rotation, size and transparency can be
		/// changed; then what the kind sets (Settings).
		/// </summary>
		private static SceneDialog Object<T, D>(out T* Native, SceneDialog.DataHandler Push, WEUISubMessage Part, SceneDialog.DataHandler Settings = null) where T : unmanaged where D : unmanaged
		{
			SceneDialog Entry = Inspector<T, D>(out Native, Push, WEInspectorKind.kWEInspectorObject, Data =>
			{
				XCObjectDataBase* Values = (XCObjectDataBase*)Data;
				Values->mActualObject = Part;
				Values->mCoordinatesState = Values->mLockerState = Values->mRotationState = Values->mRotationXYState = true;
				Values->mSizeState = Values->mSizeLinked = Values->mTransparencyState = true;
				Values->mWidth = Values->mDepth = Values->mHeight = Values->mSliderHeightValue = 1;
				Values->mSliderHeightMin = 0.1;
				Values->mSliderHeightMax = 30;
				Values->mTransparencySliderMax = 100;
				if (Settings != null) { Settings(Data); }
			});
			Entry.GetName = Data => ((XCObjectDataBase*)Data)->mInstanceName.Get();
			Entry.SetName = (Data, Name) => ((XCObjectDataBase*)Data)->mInstanceName.Set(Name);
			Entry.Undoable = Data => ((XCObjectDataBase*)Data)->mUndoable;
			Entry.ShowPart = () => Engine.Instance.UpdateSubObject(Part);
			return Entry;
		}

		private static void StartObjects()
		{
			Engine E = Engine.Instance;
			XCScene.Objects = new ObjectList();

			XCLayerInspector* Layer;
			SceneDialog LayerEntry = Inspector<XCLayerInspector, XCLayerData>(out Layer, Data => E.UpdateLayerData((XCLayerData*)Data), WEInspectorKind.kWEInspectorObject, null);
			LayerEntry.GetName = Data => ((XCLayerData*)Data)->mLayerName.Get();
			LayerEntry.SetName = (Data, Name) => ((XCLayerData*)Data)->mLayerName.Set(Name);
			LayerEntry.Undoable = Data => ((XCLayerData*)Data)->mUndoable;
			LayerEntry.ShowPart = () => Engine.Instance.UpdateSubObject(WEUISubMessage.Layer);
			E.LayerContainer = new WCLayerContainer();
			E.LayerContainer.InitInspector(Layer, new LayerData());

			// A person and a billboard stand upright: they turn about the vertical axis only.
			WCAnimatedObjectInspector* Animated;
			SceneDialog AnimatedEntry = Object<WCAnimatedObjectInspector, XCAnimatedObjectData>(out Animated, Data => E.UpdateAnimatedObjectData((XCAnimatedObjectData*)Data), WEUISubMessage.InspectorAnimatedObject, Data =>
			{
				XCAnimatedObjectData* Values = (XCAnimatedObjectData*)Data;
				Values->Base.mIsAlwaysVertical = true;
				Values->Base.mRotationXYState = false;
				Values->Base.mHeight = Values->Base.mSliderHeightValue = 1.8;
				Values->mBehaviourState = Values->mStyleState = true;
				Values->mBehaviourList.Set(Popup("Walk", "Stand", "Talk"));
				Values->mStyleList.Set(Popup("Casual", "Business", "Sport"));
				Values->mSliderFirstFrameMax = 99;
			});
			E.AnimatedObjectContainer = new WCAnimatedObjectContainer();
			E.AnimatedObjectContainer.InitInspector(Animated, new AnimatedObjectData());

			WCBillboardObjectInspector* Billboard;
			SceneDialog BillboardEntry = Object<WCBillboardObjectInspector, XCBillboardObjectData>(out Billboard, Data => E.UpdateBillboardObjectData((XCBillboardObjectData*)Data), WEUISubMessage.InspectorBillboard, Data =>
			{
				XCBillboardObjectData* Values = (XCBillboardObjectData*)Data;
				Values->Base.mIsAlwaysVertical = true;
				Values->Base.mRotationXYState = false;
				Values->Base.mHeight = Values->Base.mSliderHeightValue = 2;
				Values->mCameraBoxState = Values->mColorPopupState = Values->mShowColorPopup = true;
				Values->mColorPopup.Set(Popup("Original", "Grey", "Sepia"));
			});
			XCScene.BillboardKind = BillboardEntry;
			E.BillboardObjectContainer = new WCBillboardObjectContainer();
			E.BillboardObjectContainer.InitInspector(Billboard, new BillboardObjectData());

			WCPlantObjectInspector* Plant;
			SceneDialog PlantEntry = Object<WCPlantObjectInspector, XCPlantObjectData>(out Plant, Data => E.UpdatePlantObjectData((XCPlantObjectData*)Data), WEUISubMessage.InspectorPlant, Data =>
			{
				XCPlantObjectData* Values = (XCPlantObjectData*)Data;
				Values->Base.mHeight = Values->Base.mSliderHeightValue = 5;
				Values->mDateState = Values->mColorPopupState = Values->mShowColorPopup = Values->mShowSeasonItems = true;
				Values->mDay = 21;
				Values->mMonth = 6;
				Values->mYear = 2020;
				Values->mDateSliderMin = 1;
				Values->mDateSliderMax = 365;
				Values->mDateSliderValue = 172;
				Values->mDateAsString.Set("21/06/2020");
				Values->mColorPopup.Set(Popup("Green", "Yellow", "Red"));
			});
			E.PlantObjectContainer = new WCPlantObjectContainer();
			E.PlantObjectContainer.InitInspector(Plant, new PlantObjectData());

			// Last: the object part of the sub-inspector is the standard object's after the start.
			WCStandardOrLightObjectInspector* Standard;
			SceneDialog StandardEntry = Object<WCStandardOrLightObjectInspector, XCStandardOrLightObjectData>(out Standard, Data => E.UpdateStandardOrLightObjectData((XCStandardOrLightObjectData*)Data), WEUISubMessage.InspectorStandardOrLight);
			XCScene.ObjectKind = StandardEntry;
			E.StandardOrLightObjectContainer = new WCStandardOrLightObjectContainer();
			E.StandardOrLightObjectContainer.InitInspector(Standard, new StandardOrLightObjectData());

			int LayerType = (int)LayerData.WEListItemType.eLayer;
			int ObjectType = (int)LayerData.WEListItemType.eObject;
			SceneDialog.DataHandler Active = Data =>
			{
				XCLayerData* Values = (XCLayerData*)Data;
				Values->mIsActive = Values->mVisibleForCurrentView = true;
				Values->mLayerInfoState = Values->mIsActiveState = Values->mShowHideButtonState = Values->mDefaultForTypeState = true;
			};
			SceneItem Furniture = XCScene.Objects.Add(XCScene.Item<XCLayerData>(LayerEntry, "Layer 1", LayerType, 0, Active));
			SceneItem Garden = XCScene.Objects.Add(XCScene.Item<XCLayerData>(LayerEntry, "Layer 2", LayerType, 0, Active));
			SceneItem Chair = Add(XCScene.Objects, StandardEntry, "Chair", ObjectType, Furniture.ID);
			SceneItem Tree = Add(XCScene.Objects, PlantEntry, "Tree", ObjectType, Garden.ID);
			SceneItem Person = Add(XCScene.Objects, BillboardEntry, "Person", ObjectType, Garden.ID);
			SceneItem Walker = Add(XCScene.Objects, AnimatedEntry, "Walker", ObjectType, Garden.ID);
			// The billboard shows the image of its material.
			Person.MaterialID = XCScene.Shaders.Items.Find(Item => Item.Name == "Billboard").ID;
			Chair.IsSelected = true;
			Hold(Furniture);
			Hold(Tree);
			Hold(Person);
			Hold(Walker);
			Hold(Chair);
		}

		// The dialogs of the sub-inspector: they send their data while open.

		private static void StartDialogs()
		{
			SubInspector S = Engine.Instance.WSubInspector;

			WCAnimationParameterDialog* AnimationParameter;
			Dialog<WCAnimationParameterDialog, XCAnimationParametersData>(out AnimationParameter, Data => S.UpdateAnimationParameterParam((XCAnimationParametersData*)Data), null);
			S.AnimationParameterContainer = new WCAnimationParameterContainer();
			S.AnimationParameterContainer.InitInspector(AnimationParameter, new AnimationParameterData());

			WCBackForegroundDialog* BackForeground;
			SceneDialog BackForegroundEntry = Dialog<WCBackForegroundDialog, XCBackForegroundData>(out BackForeground, Data => S.UpdateBackForegroundParam((XCBackForegroundData*)Data), Data =>
			{
				XCBackForegroundData* Values = (XCBackForegroundData*)Data;
				// A sky: blue above the horizon, grey below.
				Values->mGradientColorARed = 70;
				Values->mGradientColorAGreen = 120;
				Values->mGradientColorABlue = 200;
				Values->mGradientColorBRed = Values->mGradientColorBGreen = 220;
				Values->mGradientColorBBlue = 240;
				Values->mGradientColorCRed = Values->mGradientColorCGreen = Values->mGradientColorCBlue = 180;
				Values->mGradientColorDRed = Values->mGradientColorDGreen = Values->mGradientColorDBlue = 110;
				Values->mBackgroundBrightnessMax = Values->mBackgroundBrightnessSliderMax = Values->mForegroundBrightnessMax = 200;
				Values->mBackgroundBrightnessValue = Values->mBackgroundBrightnessSliderValue = Values->mForegroundBrightnessValue = 100;
				Values->mHDRILightingMax = 100;
				Values->mHDRILightingValue = 50;
				Values->mBackgroundPositionState = Values->mForegroundPositionState = Values->mForegroundSizeState = true;
				Values->mBackgroundSizeKeepProportions = Values->mForegroundSizeKeepProportions = true;
			});
			// The size buttons need an image, the lighting by the background an HDR one.
			BackForegroundEntry.Derive = Data =>
			{
				XCBackForegroundData* Values = (XCBackForegroundData*)Data;
				Values->mBackgroundOriginalSizeButtonState = Values->mBackgroundAdjustRenderingSizeButtonState = Values->mBackgroundUrl.Get().Length > 0;
				Values->mForegroundOriginalSizeButtonState = Values->mForegroundAdjustRenderingSizeButtonState = Values->mForegroundUrl.Get().Length > 0;
				Values->mHDRILightingState = Values->mBackgroundType == BackForegroundData.WEBackgroundType.kBackgroundTypeHDRImage || System.IO.Path.GetExtension(Values->mBackgroundUrl.Get()).ToLowerInvariant() == ".hdr";
			};
			S.BackForegroundContainer = new WCBackForegroundContainer();
			S.BackForegroundContainer.InitInspector(BackForeground, new BackForegroundData());

			WCCreateObjectDialog* CreateObject;
			SceneDialog CreateObjectEntry = Dialog<WCCreateObjectDialog, XCCreateObjectData>(out CreateObject, Data => S.UpdateCreateObjectParam(((XCCreateObjectData*)Data)->mOkState, ((XCCreateObjectData*)Data)->mCancelState), null);
			CreateObjectEntry.InHistory = false;
			XCScene.HandleCreateObject(CreateObjectEntry);
			S.CreateObjectContainer = new WCCreateObjectContainer();
			S.CreateObjectContainer.InitInspector(CreateObject, new CreateObjectData());

			WCCreateShaderDialog* CreateShader;
			SceneDialog CreateShaderEntry = Dialog<WCCreateShaderDialog, XCCreateShaderDialogData>(out CreateShader, Data => S.UpdateCreateShaderParam((XCCreateShaderDialogData*)Data), Data =>
			{
				XCCreateShaderDialogData* Values = (XCCreateShaderDialogData*)Data;
				Values->mSaveState = Values->mUVMappingBoxState = Values->mReliefState = true;
				Values->mBumpSliderMax = Values->mNormalSliderMax = Values->mReflectionSliderMax = Values->mSpecularSliderMax = Values->mShininessSliderMax = Values->mReliefSliderMax = 100;
				Values->mBumpMaxEdit = Values->mNormalMaxEdit = Values->mReflectionMaxEdit = Values->mSpecularMaxEdit = Values->mShininessMaxEdit = Values->mReliefMaxEdit = 100;
				Values->mBumpSliderValue = Values->mNormalSliderValue = Values->mShininessSliderValue = Values->mReliefSliderValue = 50;
				Values->mBumpValueEdit = Values->mNormalValueEdit = Values->mShininessValueEdit = Values->mReliefValueEdit = 50;
			});
			CreateShaderEntry.InHistory = false;
			S.CreateShaderContainer = new WCCreateShaderContainer();
			S.CreateShaderContainer.InitInspector(CreateShader, new CreateShaderData());

			WCFilterDialog* Filter;
			Dialog<WCFilterDialog, XCFilterData>(out Filter, Data => S.UpdateFilterParam((XCFilterData*)Data), Data =>
			{
				XCFilterData* Values = (XCFilterData*)Data;
				Values->mDofState = Values->mImageSettingsState = Values->mExposureState = Values->mVignettingState = Values->mHatchingState = true;
				Values->mDofSliderMax = 100;
				Values->mDofSliderValue = 50;
				Values->mSaturationMax = Values->mContrastMax = Values->mBrightnessMax = 200;
				Values->mSaturationValue = Values->mContrastValue = Values->mBrightnessValue = 100;
				Values->mExposureMin = -5;
				Values->mExposureMax = 5;
				Values->mExposureSizeMax = Values->mVignettingMax = Values->mLUTMax = 100;
				Values->mExposureSizeValue = 50;
				Values->mLUTValue = 100;
				Values->mHatchingLineMin = 1;
				Values->mHatchingLineMax = 10;
				Values->mHatchingLineValue = 2;
				Values->mHatchingTresholdMax = Values->mHatchingTransparencyMax = 100;
				Values->mHatchingTresholdValue = 50;
			});
			S.FilterContainer = new WCFilterContainer();
			S.FilterContainer.InitInspector(Filter, new FilterData());

			WCFogDialog* Fog;
			Dialog<WCFogDialog, XCFogData>(out Fog, Data => S.UpdateFogParam((XCFogData*)Data), Data =>
			{
				XCFogData* Values = (XCFogData*)Data;
				Values->mColorRed = Values->mColorGreen = Values->mColorBlue = 200;
				Values->mStartDistanceValue = 10;
				Values->mEndDistanceValue = Values->mEndDistanceSliderValue = 100;
				Values->mEndDistanceSliderMax = 1000;
				Values->mAltitudeSliderMax = 100;
			});
			S.FogContainer = new WCFogContainer();
			S.FogContainer.InitInspector(Fog, new FogData());

			WCGroundDialog* Ground;
			Dialog<WCGroundDialog, XCGroundData>(out Ground, Data => S.UpdateGroundParam((XCGroundData*)Data), Data => ((XCGroundData*)Data)->mShowInfiniteGround = true);
			S.GroundContainer = new WCGroundContainer();
			S.GroundContainer.InitInspector(Ground, new GroundData());

			WCHeliodonAnimationDialog* HeliodonAnimation;
			Dialog<WCHeliodonAnimationDialog, XCHeliodonAnimationData>(out HeliodonAnimation, Data => S.UpdateHeliodonAnimationParam((XCHeliodonAnimationData*)Data), Data => ((XCHeliodonAnimationData*)Data)->mWindPowerSliderMax = 100);
			S.HeliodonAnimationContainer = new WCHeliodonAnimationContainer();
			S.HeliodonAnimationContainer.InitInspector(HeliodonAnimation, new HeliodonAnimationData());

			WCCloudDialog* Cloud;
			Dialog<WCCloudDialog, XCCloudData>(out Cloud, Data => S.UpdateCloudParam((XCCloudData*)Data), Data => ((XCCloudData*)Data)->mCloudSizeMax = ((XCCloudData*)Data)->mPollutionMax = 100);
			S.CloudContainer = new WCCloudContainer();
			S.CloudContainer.InitInspector(Cloud, new CloudData());

			WCReaffectMaterialDialog* Reaffect;
			SceneDialog ReaffectEntry = Dialog<WCReaffectMaterialDialog, XCReaffectMaterialData>(out Reaffect, Data => S.UpdateReaffectMaterialParam(), null);
			ReaffectEntry.InHistory = false;
			XCScene.HandleReaffectMaterial(ReaffectEntry);
			S.ReaffectMaterialContainer = new WCReaffectMaterialContainer();
			S.ReaffectMaterialContainer.InitInspector(Reaffect, new ReaffectMaterialData());

			WCRenderParamDialog* Render;
			Dialog<WCRenderParamDialog, XCRenderParameter>(out Render, Data => S.UpdateRenderParam((XCRenderParameter*)Data), Data =>
			{
				XCRenderParameter* Values = (XCRenderParameter*)Data;
				Values->mWidth = 800;
				Values->mHeight = 600;
				Values->mHWLinked = Values->mHWLinkedState = true;
				Values->mDPI = 72;
				Values->mPredefinedDimensions.Set(Popup("640 x 480", "800 x 600", "1024 x 768", "1280 x 720", "1920 x 1080", "3840 x 2160"));
				Values->mEasyRenderingSizes.Set(Values->mPredefinedDimensions.Get());
				Values->mPredefinedDimensionIndex = Values->mEasyRenderingSizeIndex = 1;
				Values->mAntialiasPopup.Set(Popup("2 x 2", "4 x 4", "8 x 8"));
				Values->mAntialiasFlag = Values->mAntialiasPopupState = true;
				Values->mScaleCombo.Set(Popup("20", "50", "100", "200", "500", "1000"));
				Values->mScaleValue = 100;
				Values->mPanoRenderedImageSize.Set(Popup("2048 x 1024", "4096 x 2048", "8192 x 4096"));
				Values->mAmbiancePopup.Set(Popup("Interior", "Exterior"));
				Values->mSettingsPopup.Set(Popup("Draft", "Medium", "High", "Custom"));
				Values->mSettingsPopupIndex = 1;
				Values->mAccuracyMin = Values->mHemisphereSamplingMin = Values->mInterpolationMin = Values->mLightsSamplingMin = Values->mMaterialsSamplingMin = 1;
				Values->mAccuracyMax = Values->mHemisphereSamplingMax = Values->mInterpolationMax = Values->mLightsSamplingMax = Values->mMaterialsSamplingMax = 100;
				Values->mAccuracy = Values->mHemisphereSampling = Values->mInterpolation = Values->mLightsSampling = Values->mMaterialsSampling = 50;
				Values->mAmbientOcclusionState = Values->mAmbientOcclusionSizeState = Values->mAmbientOcclusionIntensityState = true;
				Values->mAmbientOcclusionSizeMin = 1;
				Values->mAmbientOcclusionSizeMax = 100;
				Values->mAmbientOcclusionIntensityMax = 100;
				Values->mAmbientOcclusionSize = 10;
				Values->mAmbientOcclusionIntensity = 50;
				Values->mUseWhiteBalanceState = Values->mExposureState = true;
				Values->mExposureMin = -5;
				Values->mExposureMax = 5;
				// The physical camera's ISO and shutter speed, as the preview's.
				Values->mISOMin = 50;
				Values->mISOMax = 3200;
				Values->mISOValue = Values->mISOSliderValue = 100;
				Values->mShutterSpeedMin = 1;
				Values->mShutterSpeedMax = 4000;
				Values->mShutterSpeedValue = Values->mShutterSpeedSliderValue = 125;
			});
			S.RenderParamContainer = new WCRenderParamContainer();
			S.RenderParamContainer.InitInspector(Render, new RenderParamData());

			WCModelInfoDialog* ModelInfo;
			SceneDialog ModelInfoEntry = Dialog<WCModelInfoDialog, XCModelInfoDialogData>(out ModelInfo, Data => S.UpdateModelInfoDialogParam((XCModelInfoDialogData*)Data), Data =>
			{
				XCModelInfoDialogData* Values = (XCModelInfoDialogData*)Data;
				Values->mSizeState = Values->mSizeLinked = Values->mSizeLinkedState = Values->mModelOriginState = Values->mEnableQuickAnchorPointSetUp = true;
				// The origins of ModelInfoDialogData.WEModelOrigin, from the first set one.
				Values->mModelOriginPopup.Set(Popup("Centre, bottom", "Centre, top", "Centre", "Camera target"));
				Values->mModelOrigin = ModelInfoDialogData.WEModelOrigin.kCenterXYBottom;
			});
			ModelInfoEntry.Derive = XCScene.SceneCounts;
			S.ModelInfoDialogContainer = new WCModelInfoDialogContainer();
			S.ModelInfoDialogContainer.InitInspector(ModelInfo, new ModelInfoDialogData());

			WCLocationDialog* Location;
			Dialog<WCLocationDialog, XCLocationData>(out Location, Data => S.UpdateLocationParam((XCLocationData*)Data), Data =>
			{
				XCLocationData* Values = (XCLocationData*)Data;
				Values->mTownPopup.Set(Popup(Towns));
				Values->mTown.Set(Towns[0]);
				Values->mDeleteAvailable = true;
			});
			S.LocationContainer = new WCLocationContainer();
			S.LocationContainer.InitInspector(Location, new LocationData());

			WCTestDialog* Test;
			SceneDialog TestEntry = Dialog<WCTestDialog, XCTestData>(out Test, Data => S.UpdateDebugParam((XCTestData*)Data), null);
			TestEntry.InHistory = false;
			S.TestContainer = new WCTestContainer();
			S.TestContainer.InitInspector(Test, new TestData());

			// The texture mapping of the dimension dialog is the one of the shader inspector.
			WCTMDimensionDialog* Dimension;
			Engine.Instance.TextureMappingContainer = new WCTextureMappingContainer();
			Dialog<WCTMDimensionDialog, XCTextureMappingData>(out Dimension, Data =>
			{
				S.UpdateDimensionDialogParam((XCTextureMappingData*)Data);
				Engine.Instance.UpdateTextureMappingData((XCTextureMappingData*)Data);
			}, Data =>
			{
				XCTextureMappingData* Values = (XCTextureMappingData*)Data;
				Values->mWidth = Values->mHeight = 1;
				Values->mScaleMax = 10;
				Values->mScaleValue = 1;
				Values->mSizeState = Values->mScaleSliderState = Values->mAutoAdjustState = Values->mRepeatState = true;
				Values->mXMirrorState = Values->mYMirrorState = Values->mFlipState = Values->mSpacingState = true;
				Values->mHRepeat = Values->mVRepeat = Values->mWidthHeightLinked = true;
			});
			S.TMDimensionContainer = new WCTMDimensionContainer();
			S.TMDimensionContainer.InitInspector(Dimension, new TMDimensionData());
			Engine.Instance.TextureMappingContainer.Inspector = Dimension;
			Engine.Instance.UpdateTextureMappingData((XCTextureMappingData*)Dimension->Base.Data);

			WCToneSettingsDialog* Tone;
			Dialog<WCToneSettingsDialog, XCToneSettingsData>(out Tone, Data => S.UpdateToneSettingDialogParam((XCToneSettingsData*)Data), Data =>
			{
				XCToneSettingsData* Values = (XCToneSettingsData*)Data;
				Values->mLightTonesMax = Values->mDarkTonesMax = 100;
				Values->mLightTonesValue = Values->mDarkTonesValue = 50;
			});
			S.ToneSettingContainer = new WCToneSettingsContainer();
			S.ToneSettingContainer.InitInspector(Tone, new ToneSettingsData());

			WCKeyServerDialog* KeyServer;
			SceneDialog KeyServerEntry = Dialog<WCKeyServerDialog, XCKeyServerData>(out KeyServer, Data => S.UpdateKeyServerParam((XCKeyServerData*)Data), null);
			KeyServerEntry.InHistory = false;
			S.KeyServerContainer = new WCKeyServerContainer();
			S.KeyServerContainer.InitInspector(KeyServer, new KeyServerData());

			WCLightCoordinatesDialog* LightCoordinates;
			XCScene.HandleLightCoordinates(Dialog<WCLightCoordinatesDialog, XCLightCoordinatesDialogData>(out LightCoordinates, Data => S.UpdateLightCoordinatesParam((XCLightCoordinatesDialogData*)Data), null));
			S.LightCoordinatesContainer = new WCLightCoordinatesContainer();
			S.LightCoordinatesContainer.InitInspector(LightCoordinates, new LightCoordinatesData());

			WCViewCoordinateDialog* ViewCoordinate;
			XCScene.HandleViewCoordinates(Dialog<WCViewCoordinateDialog, XCViewCoordinatesDialogData>(out ViewCoordinate, Data => S.UpdateViewCoordinateParam((XCViewCoordinatesDialogData*)Data), null));
			S.ViewCoordinateContainer = new WCViewCoordinateContainer();
			S.ViewCoordinateContainer.InitInspector(ViewCoordinate, new ViewCoordinateData());

			WCLaserDialog* Laser;
			Dialog<WCLaserDialog, XCLaserData>(out Laser, Data => S.UpdateLaserParam((XCLaserData*)Data), Data =>
			{
				XCLaserData* Values = (XCLaserData*)Data;
				Values->mEditEnableState = Values->mPickingPlaneState = Values->mPickingDistanceState = true;
				Values->mDistanceToPlane = 1;
			});
			S.LaserContainer = new WCLaserContainer();
			S.LaserContainer.InitInspector(Laser, new LaserData());

			WCInsertionDialog* Insertion;
			Dialog<WCInsertionDialog, XCInsertionData>(out Insertion, Data => S.UpdateInsertionParam((XCInsertionData*)Data), Data =>
			{
				XCInsertionData* Values = (XCInsertionData*)Data;
				Values->mScaleDefinedByState = Values->mBackgroundPositionState = true;
				Values->mBackgroundBrightnessMax = Values->mBackgroundBrightnessSliderMax = 200;
				Values->mBackgroundBrightnessValue = Values->mBackgroundBrightnessSliderValue = 100;
			});
			S.InsertionContainer = new WCInsertionContainer();
			S.InsertionContainer.InitInspector(Insertion, new InsertionData());

			WCGrassFallOffPickingDialog* GrassFallOff;
			Dialog<WCGrassFallOffPickingDialog, XCGrassFallOffPickingData>(out GrassFallOff, Data => S.UpdateGrassFallOffPickingParam((XCGrassFallOffPickingData*)Data), null);
			S.GrassFallOffPickingContainer = new WCGrassFallOffPickingContainer();
			S.GrassFallOffPickingContainer.InitInspector(GrassFallOff, new GrassFallOffPickingData());
		}
	}
}
