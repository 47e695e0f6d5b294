// Stands in for what the render engine does with the dialogs of the sub-inspector that work on the
// scene itself. Object creation: a selection mode picks the faces of the selected objects; OK makes
// an object of the dialog's name, layer, kind (or light group) and placement. Material
// reassignment: the document's materials; OK makes a material of the new name (or takes the one
// chosen) and gives it to the selected objects. Light and view coordinates: each edit moves the
// light (or the selected lights) or the view that the dialog was opened for; a cancel puts them back.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Renderer
{
	internal static unsafe partial class XCScene
	{
		/// <summary>
		/// The items of the given type that hold data, in the list's order.
		/// </summary>
		private static List<SceneItem> ItemsOf(SceneList List, int Type)
		{
			return List.Items.FindAll(Item => Item.Type == Type && Item.Values != null);
		}

		private static ArrayList Names(List<SceneItem> Items)
		{
			return new ArrayList(Items.ConvertAll(Item => Item.Name));
		}

		/// <summary>
		/// What the engine wrote into the dialog's data after applying it is applied too.
		/// </summary>
		private static void Settle(SceneDialog Entry)
		{
			Entry.Dialog->Sync();
			Entry.Shown.Values = Entry.Read();
		}

		/// <summary>
		/// The item takes Values, unless it holds them already: a step of the history.
		/// </summary>
		private static void Put(SceneItem Item, byte[] Values)
		{
			if (StructuralComparisons.StructuralEqualityComparer.Equals(Values, Item.Values)) { return; }
			Record(new SceneStep { Item = Item, Before = Item.Values, After = Values, NameBefore = Item.Name, NameAfter = Item.Name });
			Item.Values = Values;
			Changed(Item);
		}

		// Object creation

		public static void HandleCreateObject(SceneDialog Entry)
		{
			Entry.Opening = Data =>
			{
				XCCreateObjectData* Values = (XCCreateObjectData*)Data;
				List<SceneItem> Layers = ItemsOf(Objects, (int)LayerData.WEListItemType.eLayer);
				SceneItem Selected = Objects.Selection().Find(Item => Item.Values != null);
				SceneItem Layer = Selected == null || Layers.Contains(Selected) ? Selected : Objects.Find(Selected.ParentID);
				int Group;
				ArrayList Kinds = null;
				Engine.Instance.WDocument.ConstructObjectTypeList(ref Kinds);
				Values->mLayerList.Set(Names(Layers));
				Values->mLayerListIndex = Math.Max(0, Layers.IndexOf(Layer));
				Values->mLightList.Set(LightGroups(out Group));
				Values->mLightListIndex = Math.Max(0, Group);
				Values->mObjectTypeList.Set(Kinds);
				Values->mObjectTypeListIndex = Document.WEObjectType.k3DObject;
				Values->mCurrentMode = CreateObjectData.WESelectionMode.eNone;
				Values->mCurrentName.Set("Object");
				Values->mFilePath.Set(null);
				Values->mOkState = false;
				Values->mCancelState = true;
			};
			// A selection mode picks the faces of the selected objects: OK once there are some.
			Entry.Applied = Data =>
			{
				XCCreateObjectData* Values = (XCCreateObjectData*)Data;
				Values->mOkState = Values->mCurrentMode != CreateObjectData.WESelectionMode.eNone && HasSelectedObjects();
				Settle(Entry);
			};
			// The view model writes the object's settings into the container's Data alone: they are
			// read there.
			Entry.Closing = Action =>
			{
				if (Action == (int)SubInspector.WEDialogClosingAction.eOK && ((XCCreateObjectData*)Entry.Dialog->Data)->mOkState)
				{
					CreateObject(Engine.Instance.WSubInspector.CreateObjectContainer.Data);
				}
			};
		}

		/// <summary>
		/// Makes the object of the picked faces in its layer: of its kind (a light object shows its
		/// lights), upright when placed vertically, under its name. An object that is not internal is
		/// first written to its file (the picked objects, with the light group of a light object),
		/// which is its media. It becomes the selection.
		/// </summary>
		private static void CreateObject(CreateObjectData Values)
		{
			List<SceneItem> Layers = ItemsOf(Objects, (int)LayerData.WEListItemType.eLayer);
			if (Values.mLayerListIndex < 0 || Values.mLayerListIndex >= Layers.Count) { return; }
			bool Light = Values.mObjectTypeListIndex == Document.WEObjectType.k3DLightObject;
			string FilePath = Values.mIsInternalObject || string.IsNullOrEmpty(Values.mFilePath) ? null : Values.mFilePath;
			if (FilePath != null) { ExportAsObject(FilePath, Values.mObjectPlacement, Light ? Values.mLightListIndex : -1, false, false); }
			string Name = string.IsNullOrEmpty(Values.mCurrentName) ? "Object" : Values.mCurrentName;
			SceneItem Item = NewItem(ObjectKindOf(Values.mObjectTypeListIndex), Objects, Name, (int)LayerData.WEListItemType.eObject, Layers[Values.mLayerListIndex].ID, Objects.Items.Exists(Other => Other.Name == Name));
			fixed (byte* Data = Item.Values)
			{
				((XCObjectDataBase*)Data)->mIsAlwaysVertical = Values.mObjectPlacement == Document.WEObjectPlacement.kVertical;
				((XCObjectDataBase*)Data)->mShowLightsButton = Light;
			}
			Item.Media = FilePath;
			Objects.Add(Item);
			Reselect(Objects, new List<SceneItem> { Item });
			XCNavigation.SendFrame();
		}

		private static SceneDialog ObjectKindOf(Document.WEObjectType Type)
		{
			Engine E = Engine.Instance;
			switch (Type)
			{
				case Document.WEObjectType.k3DPlant: return Find((XCDialog*)E.PlantObjectContainer.Inspector);
				case Document.WEObjectType.k3DBillboard: return Find((XCDialog*)E.BillboardObjectContainer.Inspector);
				default: return Find((XCDialog*)E.StandardOrLightObjectContainer.Inspector);
			}
		}

		// Material reassignment

		private static List<SceneItem> Materials()
		{
			return ItemsOf(Shaders, (int)ShaderData.WEListItemType.eInstance);
		}

		public static void HandleReaffectMaterial(SceneDialog Entry)
		{
			Entry.Opening = Data =>
			{
				XCReaffectMaterialData* Values = (XCReaffectMaterialData*)Data;
				Values->mMaterialList.Set(Names(Materials()));
				Values->mMaterialListIndex = -1;
				Values->mNewMaterialName.Set(null);
				Values->mDuplicateMaterial = false;
				Values->mSelectionMode = ReaffectMaterialData.WESelectionMode.eNone;
				ReaffectStates(Values);
			};
			Entry.Applied = Data =>
			{
				ReaffectStates((XCReaffectMaterialData*)Data);
				Settle(Entry);
			};
			Entry.Closing = Action =>
			{
				XCReaffectMaterialData* Values = (XCReaffectMaterialData*)Entry.Dialog->Data;
				List<SceneItem> Chosen = Materials();
				if (Action == (int)SubInspector.WEDialogClosingAction.eOK && Values->mOKState && Values->mMaterialListIndex >= 0 && Values->mMaterialListIndex < Chosen.Count)
				{
					GiveMaterial(Chosen[Values->mMaterialListIndex].ID);
				}
			};
		}

		/// <summary>
		/// A selection mode picks the faces of the selected objects; OK once there are some and a
		/// material is named or chosen; a new material may copy the chosen one.
		/// </summary>
		private static void ReaffectStates(XCReaffectMaterialData* Values)
		{
			bool Picked = Values->mSelectionMode != ReaffectMaterialData.WESelectionMode.eNone && HasSelectedObjects();
			bool Named = Values->mNewMaterialName.Get().Length > 0;
			bool Chosen = Values->mMaterialListIndex >= 0 && Values->mMaterialListIndex < Values->mMaterialList.Count;
			Values->mMaterialNameState = Values->mCancelState = true;
			Values->mMaterialPopupState = Values->mMaterialList.Count > 0;
			Values->mCancelSelectionState = Picked;
			Values->mDuplicateOrNotState = Named && Chosen;
			Values->mOKState = Picked && (Named || Chosen);
		}

		/// <summary>
		/// A material of the name at the end of the document's materials: a copy of the Copied-th one
		/// (-1: like the default material shown). False when a material has the name already.
		/// </summary>
		public static bool NewMaterial(string Name, int Copied)
		{
			List<SceneItem> Existing = Materials();
			if (Existing.Exists(Item => Item.Name == Name)) { return false; }
			SceneItem Source = Copied >= 0 && Copied < Existing.Count ? Existing[Copied] : null;
			SceneItem Material = NewItem(Source != null ? Source.Dialog : MaterialKind, Shaders, Name, (int)ShaderData.WEListItemType.eInstance, 0, false);
			if (Source != null)
			{
				Material.Values = (byte[])Source.Values.Clone();
				fixed (byte* Data = Material.Values) { Source.Dialog.SetName(Data, Name); }
				Material.Media = Source.Media;
			}
			Shaders.Add(Material);
			Shaders.Send();
			return true;
		}

		// Light coordinates: the lights that the dialog moves, and their data as it opened.

		private static List<SceneItem> MovedLights = new List<SceneItem>();
		private static List<byte[]> LightsAsOpened = new List<byte[]>();

		private static readonly LightCoordinatesData.WELightCoordAction[] LightFields =
		{
			LightCoordinatesData.WELightCoordAction.kChangePositionX, LightCoordinatesData.WELightCoordAction.kChangePositionY,
			LightCoordinatesData.WELightCoordAction.kChangePositionUIZ, LightCoordinatesData.WELightCoordAction.kChangeTargetX,
			LightCoordinatesData.WELightCoordAction.kChangeTargetY, LightCoordinatesData.WELightCoordAction.kChangeTargetZ
		};

		public static void HandleLightCoordinates(SceneDialog Entry)
		{
			// The lights' changes are the steps of the history.
			Entry.InHistory = false;
			Entry.Opening = Data => OpenLightCoordinates((XCLightCoordinatesDialogData*)Data);
			Entry.Applied = Data =>
			{
				MoveLights((XCLightCoordinatesDialogData*)Data);
				Settle(Entry);
			};
		}

		/// <summary>
		/// The dialog opens on the light that the light inspector shows: its position (the Z shown
		/// from the dialog's altitude), target and lock; when it is one of several selected lights,
		/// on a translation of them all, their positions and targets left undefined.
		/// </summary>
		private static void OpenLightCoordinates(XCLightCoordinatesDialogData* Values)
		{
			SceneDialog Kind = Find((XCDialog*)Engine.Instance.LightContainer.Inspector);
			MovedLights = Lights.Selection().FindAll(Item => Item.Dialog == Kind && Item.Values != null);
			if (!MovedLights.Contains(Kind.Shown)) { MovedLights = new List<SceneItem> { Kind.Shown }; }
			LightsAsOpened = MovedLights.ConvertAll(Item => Item.Values);
			bool Several = MovedLights.Count > 1;
			XCLightData* Light = (XCLightData*)Kind.Dialog->Data;
			Values->mPositionLabel = Light->mPositionLabel;
			Values->mTransitionLabel = Light->mTransitionLabel;
			Values->mPositionX = Light->mPositionX;
			Values->mPositionY = Light->mPositionY;
			Values->mPositionZ = Light->mPositionZ;
			Values->mUIPositionZ = Light->mPositionZ - Values->mAltitude;
			Values->mTargetX = Light->mTargetX;
			Values->mTargetY = Light->mTargetY;
			Values->mTargetZ = Light->mTargetZ;
			Values->mTargetPopup = Light->mTargetPopup;
			Values->mTargetTypeIndex = (uint)Math.Max(0, Light->mTargetPopupIndex);
			Values->mLockCoordinates = Light->mLockCoordinates;
			Values->mTranslationX = Values->mTranslationY = Values->mTranslationZ = 0;
			Values->mMultipleLightsSelected = Several;
			bool[] Undefined = new bool[(int)LightCoordinatesData.WELightCoordAction.kLastLightCoordAction];
			foreach (LightCoordinatesData.WELightCoordAction Field in LightFields) { Undefined[(int)Field] = Several; }
			Values->mUseUndefinedValue.Set(Undefined);
			Values->mAltitudeState = Values->mLockerState = true;
			Values->mPositionState = !Several;
			Values->mTranslationState = Several;
			Values->mTargetKindState = Light->mTargetState && !Several;
		}

		/// <summary>
		/// The lights take the dialog's data: one light its position (Z: the Z shown above the
		/// altitude), target and its kind (the first entry of the list: the point given, else an
		/// object); several lights the translation from where they were when it opened; each the lock.
		/// </summary>
		private static void MoveLights(XCLightCoordinatesDialogData* Values)
		{
			Values->mPositionZ = Values->mUIPositionZ + Values->mAltitude;
			Values->mTargetType = Values->mTargetTypeIndex == 0 ? LightCoordinatesData.WETargetType.kFixedVertex : LightCoordinatesData.WETargetType.kOnObject;
			Values->mTargetCoordState = Values->mTargetKindState && Values->mTargetTypeIndex == 0;
			for (int i = 0; i < MovedLights.Count; i++)
			{
				byte[] Moved = (byte[])LightsAsOpened[i].Clone();
				fixed (byte* Data = Moved)
				{
					XCLightData* Light = (XCLightData*)Data;
					if (Values->mMultipleLightsSelected)
					{
						Light->mPositionX += Values->mTranslationX;
						Light->mPositionY += Values->mTranslationY;
						Light->mPositionZ += Values->mTranslationZ;
					}
					else
					{
						Light->mPositionX = Values->mPositionX;
						Light->mPositionY = Values->mPositionY;
						Light->mPositionZ = Values->mPositionZ;
						Light->mTargetX = Values->mTargetX;
						Light->mTargetY = Values->mTargetY;
						Light->mTargetZ = Values->mTargetZ;
						Light->mTargetPopupIndex = (int)Values->mTargetTypeIndex;
						Light->mTargetType = (LightData.WETargetType)Values->mTargetType;
					}
					Light->mLockCoordinates = Values->mLockCoordinates;
				}
				Put(MovedLights[i], Moved);
			}
		}

		// View coordinates: the view that the dialog moves.

		private static SceneItem MovedView;

		public static void HandleViewCoordinates(SceneDialog Entry)
		{
			// The view's changes are the steps of the history.
			Entry.InHistory = false;
			Entry.Opening = Data => OpenViewCoordinates((XCViewCoordinatesDialogData*)Data);
			Entry.Applied = Data =>
			{
				MoveView((XCViewCoordinatesDialogData*)Data);
				Settle(Entry);
			};
		}

		/// <summary>
		/// The dialog opens on the current view: its position (the Z shown from the dialog's
		/// altitude), lock and target with its menu (a free point or an object; its values, or on an
		/// animation's path its angles and distance).
		/// </summary>
		private static void OpenViewCoordinates(XCViewCoordinatesDialogData* Values)
		{
			MovedView = CurrentView;
			fixed (byte* Data = MovedView.Values)
			{
				XCViewDataBase* View = (XCViewDataBase*)Data;
				Values->mCoordinatesState = View->mCoordinatesState;
				Values->mLockCoordinates = View->mLockCoordinates;
				Values->mLockerState = true;
				Values->mPositionX = View->mPositionX;
				Values->mPositionY = View->mPositionY;
				Values->mPositionUIZ = View->mPositionZ - Values->mAltitude;
				Values->mUseOnPathTargetValues = View->mUseOnPathTargetValues;
				Values->mShowTargetValues = Values->mShowTargetMenu = true;
				Values->mShowTargetLabel = View->mShowTargetLabel;
				// Its target: a free point, or one of the document's objects.
				Values->mTargetPopupFirstItems.Set(new ArrayList { "Free target" });
				Values->mTargetPopup.Set(Names(Objects, (int)LayerData.WEListItemType.eObject));
				Values->mTargetTypeIndex = View->mTargetTypeIndex;
				Values->mTargetX = View->mTargetX;
				Values->mTargetY = View->mTargetY;
				Values->mTargetZ = View->mTargetZ;
				Values->mTargetXLabel = View->mTargetXLabel;
				Values->mTargetYLabel = View->mTargetYLabel;
				Values->mTargetZLabel = View->mTargetZLabel;
				Values->mTargetAngleH = View->mTargetAngleH;
				Values->mTargetAngleV = View->mTargetAngleV;
				Values->mTargetDistance = View->mTargetDistance;
			}
		}

		/// <summary>
		/// The view takes the dialog's position (Z: the Z shown above the altitude), lock and target.
		/// </summary>
		private static void MoveView(XCViewCoordinatesDialogData* Values)
		{
			byte[] Moved = (byte[])MovedView.Values.Clone();
			fixed (byte* Data = Moved)
			{
				XCViewDataBase* View = (XCViewDataBase*)Data;
				View->mPositionX = Values->mPositionX;
				View->mPositionY = Values->mPositionY;
				View->mPositionZ = Values->mPositionUIZ + Values->mAltitude;
				View->mLockCoordinates = Values->mLockCoordinates;
				View->mTargetTypeIndex = Values->mTargetTypeIndex;
				View->mTargetX = Values->mTargetX;
				View->mTargetY = Values->mTargetY;
				View->mTargetZ = Values->mTargetZ;
				View->mTargetAngleH = Values->mTargetAngleH;
				View->mTargetAngleV = Values->mTargetAngleV;
				View->mTargetDistance = Values->mTargetDistance;
			}
			Put(MovedView, Moved);
		}
	}
}
