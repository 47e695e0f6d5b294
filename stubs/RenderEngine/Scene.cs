// Stands in for the render engine's document: the things of its scene that the dialogs and
// inspectors show and change, the dialog that shows each of them, how an applied change goes back
// to the managed side (Engine.Update*Data, SubInspector.Update*Param, and the preview's frame when
// the current view changes), the selection, and the history of applied changes that undo and redo
// walk. The lists themselves are in SceneLists.cs.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Renderer
{
	/// <summary>
	/// A thing of the scene: an item of a list (a view, light, heliodon, shader, layer, object,
	/// panorama, or a group of them), or the settings that a dialog shows. Values is its data as its
	/// dialog holds it; a group has none.
	/// </summary>
	internal sealed class SceneItem
	{
		public ulong ID;
		public ulong ParentID;
		public string Name;
		public bool IsExpanded = true;
		public bool IsSelected;

		/// <summary>
		/// The item type of its list (LightData.WEListItemType, LayerData.WEListItemType, ...); for a
		/// view, the WEInspectorKind of its inspector.
		/// </summary>
		public int Type;

		public SceneDialog Dialog;
		public byte[] Values;
		public SceneList List;

		/// <summary>
		/// For a view node of the heliodon list: the view it stands for.
		/// </summary>
		public SceneItem Link;

		/// <summary>
		/// The media file the item was made from (an object, a shader), if any.
		/// </summary>
		public string Media;

		/// <summary>
		/// For an object: the material it was given (0: its own).
		/// </summary>
		public ulong MaterialID;

		/// <summary>
		/// For a view: its data as it was last stored (Camera.UpdateView).
		/// </summary>
		public byte[] Stored;
	}

	/// <summary>
	/// A native dialog or inspector of the engine and what the engine does with its data.
	/// </summary>
	internal sealed unsafe class SceneDialog
	{
		public delegate void DataHandler(void* Data);
		public delegate bool FlagHandler(void* Data);
		public delegate string NameHandler(void* Data);
		public delegate void RenameHandler(void* Data, string Name);
		public delegate void ChangeHandler(void* Data, int Action);

		public readonly XCDialog* Dialog;

		/// <summary>
		/// Sends the data to the managed side.
		/// </summary>
		public DataHandler Push;

		/// <summary>
		/// Whether a change is a step of the history of its own (the data's mUndoable); without it
		/// every change is one. The changes that are not make one step with the next one that is.
		/// </summary>
		public FlagHandler Undoable;

		/// <summary>
		/// False for the dialogs whose changes belong to no document (preferences, licence, ...).
		/// </summary>
		public bool InHistory = true;

		public NameHandler GetName;
		public RenameHandler SetName;

		/// <summary>
		/// The inspector that shows the items of this dialog, and the announcement of its part
		/// (UpdateSubShader, UpdateSubObject) when it has one.
		/// </summary>
		public WEInspectorKind Inspector;
		public Action ShowPart;

		/// <summary>
		/// What the engine does besides, once a change is applied.
		/// </summary>
		public DataHandler Applied;

		/// <summary>
		/// What the engine puts into the data of a sub-inspector dialog as it opens (from the scene),
		/// and does as it closes with a closing action (after a cancel put its data back).
		/// </summary>
		public DataHandler Opening;
		public Action<int> Closing;

		/// <summary>
		/// What the engine works out from a validated change (its Action) before it takes it: a
		/// date from its text, the kind of background that a choice names...
		/// </summary>
		public ChangeHandler Change;

		/// <summary>
		/// What the engine works out from the scene and the data each time it sends them: the
		/// popups that name the document's items, a date as text...
		/// </summary>
		public DataHandler Derive;

		/// <summary>
		/// The name of the kind of its items (the shader of a material).
		/// </summary>
		public string Title;

		/// <summary>
		/// The item whose data the dialog holds now.
		/// </summary>
		public SceneItem Shown;

		/// <summary>
		/// The data before the changes that are not yet a step of the history.
		/// </summary>
		public byte[] Pending;

		/// <summary>
		/// The data as the dialog was opened, which a cancel puts back.
		/// </summary>
		public byte[] Opened;

		public SceneDialog(XCDialog* inDialog)
		{
			Dialog = inDialog;
		}

		public byte[] Read()
		{
			byte[] Values = new byte[Dialog->DataSize];
			Marshal.Copy((IntPtr)Dialog->Data, Values, 0, Values.Length);
			return Values;
		}

		/// <summary>
		/// Puts Values into the data and takes them as applied.
		/// </summary>
		public void Write(byte[] Values)
		{
			Marshal.Copy(Values, 0, (IntPtr)Dialog->Data, Values.Length);
			Dialog->Sync();
		}

		public void Send()
		{
			if (Derive != null)
			{
				// Into the applied copy too: what the engine works out is no change of the user's.
				Derive(Dialog->Data);
				Derive(Dialog->Current);
			}
			if (Push != null) { Push(Dialog->Data); }
		}

		public string NameOf(byte[] Values)
		{
			if (GetName == null || Values == null) { return null; }
			fixed (byte* Data = Values) { return GetName(Data); }
		}

		public bool Flag(FlagHandler Handler, byte[] Values)
		{
			fixed (byte* Data = Values) { return Handler(Data); }
		}
	}

	/// <summary>
	/// A step of the history: an item's data and name before and after a change.
	/// </summary>
	internal sealed class SceneStep
	{
		public SceneItem Item;
		public byte[] Before;
		public byte[] After;
		public string NameBefore;
		public string NameAfter;
	}

	/// <summary>
	/// The document's scene and the engine's handling of it.
	/// </summary>
	internal static unsafe partial class XCScene
	{
		/// <summary>
		/// The lists of the scene, as the managers' calls name them.
		/// </summary>
		public enum EList
		{
			eViews,
			eLights,
			eHeliodons,
			eShaders,
			eObjects,
			ePanoramas
		}

		private static readonly Dictionary<IntPtr, SceneDialog> Dialogs = new Dictionary<IntPtr, SceneDialog>();

		/// <summary>
		/// The dialogs in the order the engine made them: a document file names a dialog by its place.
		/// </summary>
		private static readonly List<SceneDialog> Registered = new List<SceneDialog>();
		private static readonly List<SceneStep> UndoSteps = new List<SceneStep>();
		private static readonly List<SceneStep> RedoSteps = new List<SceneStep>();
		private static ulong LastID;

		public static ViewList Views;
		public static LightList Lights;
		public static HeliodonList Heliodons;
		public static ShaderList Shaders;
		public static ObjectList Objects;
		public static PanoramaList Panoramas;

		/// <summary>
		/// The view that the previews show.
		/// </summary>
		public static SceneItem CurrentView;

		public static ulong NewID()
		{
			return ++LastID;
		}

		public static SceneList List(EList Kind)
		{
			switch (Kind)
			{
				case EList.eViews: return Views;
				case EList.eLights: return Lights;
				case EList.eHeliodons: return Heliodons;
				case EList.eShaders: return Shaders;
				case EList.eObjects: return Objects;
				default: return Panoramas;
			}
		}

		public static SceneDialog Register(XCDialog* Dialog)
		{
			SceneDialog Entry = new SceneDialog(Dialog);
			Dialogs[(IntPtr)Dialog] = Entry;
			Registered.Add(Entry);
			return Entry;
		}

		public static SceneDialog Find(XCDialog* Dialog)
		{
			SceneDialog Entry;
			return Dialogs.TryGetValue((IntPtr)Dialog, out Entry) ? Entry : null;
		}

		/// <summary>
		/// A new item of Dialog's kind holding Values (D of its dialog), shown by that dialog when selected.
		/// </summary>
		public static SceneItem Item<D>(SceneDialog Dialog, string Name, int Type, ulong ParentID, SceneDialog.DataHandler Fill) where D : unmanaged
		{
			SceneItem Item = new SceneItem { ID = NewID(), ParentID = ParentID, Name = Name, Type = Type, Dialog = Dialog };
			if (Dialog != null)
			{
				Item.Values = new byte[sizeof(D)];
				fixed (byte* Data = Item.Values)
				{
					if (Fill != null) { Fill(Data); }
					if (Dialog.SetName != null) { Dialog.SetName(Data, Name); }
				}
			}
			return Item;
		}

		// The applying of changes

		/// <summary>
		/// XCDialog.Apply: the engine applies what a container validated to the item that the dialog
		/// shows, records it in the history and sends the data back. Dialogs that the engine did not
		/// make keep their own answer.
		/// </summary>
		public static bool Apply(XCDialog* Dialog, int Action, bool Changed)
		{
			SceneDialog Entry = Find(Dialog);
			if (Entry == null || !Changed) { return Changed; }
			SceneItem Item = Entry.Shown;
			byte[] Before = Item.Values;
			if (Entry.Change != null)
			{
				Entry.Change(Dialog->Data, Action);
				Dialog->Sync();
			}
			byte[] After = Entry.Read();
			string NameBefore = Item.Name;
			Item.Values = After;
			string Name = Entry.NameOf(After);
			if (Name != null) { Item.Name = Name; }
			if (Entry.InHistory)
			{
				if (Entry.Undoable == null || Entry.Flag(Entry.Undoable, After))
				{
					Record(new SceneStep { Item = Item, Before = Entry.Pending ?? Before, After = After, NameBefore = NameBefore, NameAfter = Item.Name });
					Entry.Pending = null;
				}
				else if (Entry.Pending == null)
				{
					Entry.Pending = Before;
				}
			}
			if (Entry.Applied != null) { Entry.Applied(Dialog->Data); }
			Refresh(Item);
			Entry.Send();
			if (Item == CurrentView) { XCNavigation.SendFrame(); }
			return true;
		}

		/// <summary>
		/// A command of the dialog changed its data and applied it: the item takes it and the data
		/// goes back; a command is no step of the history.
		/// </summary>
		public static void Notify(XCDialog* Dialog)
		{
			SceneDialog Entry = Find(Dialog);
			if (Entry == null) { return; }
			Entry.Shown.Values = Entry.Read();
			Entry.Pending = null;
			if (Entry.Applied != null) { Entry.Applied(Dialog->Data); }
			Entry.Send();
		}

		/// <summary>
		/// Sends the dialog's data as it is now, applied or not.
		/// </summary>
		public static void Push(XCDialog* Dialog)
		{
			SceneDialog Entry = Find(Dialog);
			if (Entry != null) { Entry.Send(); }
		}

		// Sub-inspector dialogs

		public static void Open(XCDialog* Dialog, int Type)
		{
			SceneDialog Entry = Find(Dialog);
			if (Entry == null) { return; }
			if (Dialog == (XCDialog*)Engine.Instance.WSubInspector.BackForegroundContainer.Inspector) { OpenBackForeground((XCBackForegroundData*)Dialog->Data, (SubInspector.SubInspectorType)Type); }
			if (Entry.Opening != null)
			{
				Entry.Opening(Dialog->Data);
				Dialog->Sync();
			}
			Entry.Opened = Entry.Read();
			Engine.Instance.WSubInspector.UpdateOpening((SubInspector.SubInspectorType)Type);
			Entry.Send();
		}

		/// <summary>
		/// The background, foreground and gradient panels share one dialog: its data names the panel
		/// that opens and the current view's kind of background (a gradient for the gradient's).
		/// </summary>
		private static void OpenBackForeground(XCBackForegroundData* Data, SubInspector.SubInspectorType Type)
		{
			Data->mDialogType = Type == SubInspector.SubInspectorType.Foreground ? BackForegroundData.WEDialogType.eForeground : BackForegroundData.WEDialogType.eBackground;
			XCViewDataBase* View = CurrentView != null && CurrentView.Dialog.Shown == CurrentView ? (XCViewDataBase*)CurrentView.Dialog.Dialog->Data : null;
			Data->mBackgroundType = Type == SubInspector.SubInspectorType.Gradient ? BackForegroundData.WEBackgroundType.kBackgroundTypeGradient : View != null ? (BackForegroundData.WEBackgroundType)View->mBackgroundType : Data->mBackgroundType;
		}

		/// <summary>
		/// Closes the dialog; a cancel first applies again the data it had when it opened, then the
		/// engine does what the dialog's closing does.
		/// </summary>
		public static void Close(XCDialog* Dialog, int Action)
		{
			SceneDialog Entry = Find(Dialog);
			if (Entry == null) { return; }
			if (Action == (int)SubInspector.WEDialogClosingAction.eCancel && Entry.Opened != null)
			{
				Marshal.Copy(Entry.Opened, 0, (IntPtr)Dialog->Data, Entry.Opened.Length);
				Dialog->ValidateChange(Dialog->LastAction);
			}
			Entry.Opened = null;
			if (Entry.Closing != null) { Entry.Closing(Action); }
			Engine.Instance.WSubInspector.UpdateClosed();
		}

		// The history

		private static void Record(SceneStep Step)
		{
			UndoSteps.Add(Step);
			RedoSteps.Clear();
			RenderWindow.Wrap.Application->UndoManager.Push();
		}

		/// <summary>
		/// Puts the last step back (Undo) or does again the last undone one; the undo manager counts.
		/// </summary>
		public static void Revert(bool Undo)
		{
			List<SceneStep> From = Undo ? UndoSteps : RedoSteps;
			if (From.Count == 0) { return; }
			SceneStep Step = From[From.Count - 1];
			From.RemoveAt(From.Count - 1);
			(Undo ? RedoSteps : UndoSteps).Add(Step);
			SceneItem Item = Step.Item;
			Item.Values = Undo ? Step.Before : Step.After;
			Item.Name = Undo ? Step.NameBefore : Step.NameAfter;
			Changed(Item);
		}

		/// <summary>
		/// The item's data changed without its dialog: the dialog that shows it takes and sends it, its
		/// list tells it again, and the preview shows it when it is the current view.
		/// </summary>
		private static void Changed(SceneItem Item)
		{
			SceneDialog Entry = Item.Dialog;
			if (Entry != null && Entry.Shown == Item && Item.Values != null)
			{
				Entry.Pending = null;
				Entry.Write(Item.Values);
				if (Entry.Applied != null) { Entry.Applied(Entry.Dialog->Data); }
				Entry.Send();
			}
			Refresh(Item);
			if (Item == CurrentView) { XCNavigation.SendFrame(); }
		}

		// Selection and lists

		private static void Refresh(SceneItem Item)
		{
			if (Item.List != null && Item.List.Items.Contains(Item)) { Item.List.Refresh(Item); }
		}

		/// <summary>
		/// Shows the item in its dialog: the inspector of its kind opens on its data.
		/// </summary>
		public static void Show(SceneItem Item)
		{
			SceneDialog Entry = Item.Dialog;
			if (Entry == null || Item.Values == null) { return; }
			Entry.Shown = Item;
			Entry.Pending = null;
			Entry.Write(Item.Values);
			if (Item.List == Views)
			{
				CurrentView = Item;
				Views.Send();
				Heliodons.RefreshViews();
			}
			if (Item.List == Views || Item.List == Panoramas) { CurrentKind = Entry.Inspector; }
			Engine.Instance.UpdateInspector(Entry.Inspector, true);
			if (Entry.ShowPart != null) { Entry.ShowPart(); }
			Entry.Send();
			if (Item.List == Views || Item.List == Panoramas) { XCNavigation.SendFrame(); }
		}

		/// <summary>
		/// Selects and unselects the items of a list; the last selected one that has data is shown.
		/// </summary>
		public static void Select(EList Kind, IEnumerable<ulong> Selection, IEnumerable<ulong> Unselection)
		{
			SceneList List = XCScene.List(Kind);
			foreach (ulong ID in Unselection)
			{
				SceneItem Item = List.Find(ID);
				if (Item != null && Item.IsSelected)
				{
					Item.IsSelected = false;
					List.Selected(Item);
				}
			}
			SceneItem Last = null;
			foreach (ulong ID in Selection)
			{
				SceneItem Item = List.Find(ID);
				if (Item == null) { continue; }
				if (!Item.IsSelected)
				{
					Item.IsSelected = true;
					List.Selected(Item);
				}
				if (Item.Values != null) { Last = Item; }
			}
			if (Last != null) { Show(Last); }
		}

		/// <summary>
		/// Makes the view the only one selected and the one the previews show.
		/// </summary>
		public static void SelectView(ulong ID)
		{
			SceneItem View = Views.Find(ID);
			if (View == null) { return; }
			foreach (SceneItem Item in Views.Items)
			{
				Item.IsSelected = Item == View;
			}
			Show(View);
		}

		/// <summary>
		/// The interface shows the inspector of the given kind: a view inspector opens on the
		/// selected view of its kind, the others on the last selected item of their list, which is
		/// sent after the inspector.
		/// </summary>
		public static void SetInspector(WEInspectorKind Kind, bool ShowInspector)
		{
			SceneItem View = Views.Items.Find(Item => Item.Type == (int)Kind && Item.IsSelected) ?? Views.Items.Find(Item => Item.Type == (int)Kind);
			if (ShowInspector && View != null)
			{
				SelectView(View.ID);
				return;
			}
			SceneList List = null;
			switch (Kind)
			{
				case WEInspectorKind.kWEInspectorLight: List = Lights; break;
				case WEInspectorKind.kWEInspectorHeliodon: List = Heliodons; break;
				case WEInspectorKind.kWEInspectorShader: List = Shaders; break;
				case WEInspectorKind.kWEInspectorObject: List = Objects; break;
				case WEInspectorKind.kWEInspectorPanorama: List = Panoramas; break;
			}
			SceneItem Item = List == null ? null : List.Selection().FindLast(Selected => Selected.Values != null);
			if (ShowInspector && Item != null)
			{
				Show(Item);
			}
			else
			{
				Engine.Instance.UpdateInspector(Kind, ShowInspector);
			}
			// The list that the interface shows with the inspector (made when it is first shown) gets
			// its items.
			if (ShowInspector && List != null) { List.Send(); }
		}

		/// <summary>
		/// Selects the view of a view node of the heliodon list.
		/// </summary>
		public static void SelectViewOf(ulong ID)
		{
			SceneItem Node = Heliodons.Find(ID);
			if (Node != null && Node.Link != null) { SelectView(Node.Link.ID); }
		}

		public static bool Has(EList Kind, ulong ID)
		{
			return List(Kind).Find(ID) != null;
		}

		public static bool IsType(EList Kind, ulong ID, int Type)
		{
			SceneItem Item = List(Kind).Find(ID);
			return Item != null && Item.Type == Type;
		}

		public static bool HasSelected(EList Kind, int Type)
		{
			return List(Kind).Items.Exists(Item => Item.IsSelected && Item.Type == Type);
		}

		/// <summary>
		/// An item may be selected; into a multiple selection, only with items of its type.
		/// </summary>
		public static bool ShouldSelect(EList Kind, ulong ID, bool IsMulti)
		{
			SceneList List = XCScene.List(Kind);
			SceneItem Item = List.Find(ID);
			if (Item == null) { return false; }
			return !IsMulti || List.Items.TrueForAll(Other => !Other.IsSelected || Other.Type == Item.Type);
		}

		public static int GetOrder(EList Kind)
		{
			return List(Kind).Order;
		}

		public static string GetText(EList Kind)
		{
			return List(Kind).Text;
		}

		/// <summary>
		/// The list in another order (the managers' WEListOrder): it is sent again.
		/// </summary>
		public static void SetOrder(EList Kind, int Order)
		{
			SceneList List = XCScene.List(Kind);
			if (List.Order == Order) { return; }
			List.Order = Order;
			List.Send();
		}

		/// <summary>
		/// The list shows only the items whose name holds Text (and what leads to them): it is sent again.
		/// </summary>
		public static void SetText(EList Kind, string Text)
		{
			SceneList List = XCScene.List(Kind);
			if (List.Text == (Text ?? string.Empty)) { return; }
			List.Text = Text ?? string.Empty;
			List.Send();
		}

		/// <summary>
		/// Turns the filtering by the text on or off: the list is sent again.
		/// </summary>
		public static void SetFilter(EList Kind, bool Filter)
		{
			SceneList List = XCScene.List(Kind);
			if (List.Filter == Filter) { return; }
			List.Filter = Filter;
			List.Send();
		}

		/// <summary>
		/// The selected views may be removed while a view of their kind stays.
		/// </summary>
		public static bool CanDeleteViews()
		{
			List<SceneItem> Selection = Views.Selection();
			return Selection.Count > 0 && Selection.TrueForAll(View => Views.Items.Exists(Other => !Other.IsSelected && Other.Type == View.Type));
		}

		/// <summary>
		/// Removes the selected views, when a view of their kind stays; the first one left of the
		/// current view's kind becomes the current view if it was removed.
		/// </summary>
		public static void DeleteViews()
		{
			if (!CanDeleteViews()) { return; }
			int Type = CurrentView.Type;
			bool Current = CurrentView.IsSelected;
			Delete(EList.eViews, View => true);
			if (Current) { SelectView(Views.Items.Find(View => View.Type == Type).ID); }
		}

		public static bool Rename(EList Kind, ulong ID, string Name)
		{
			SceneItem Item = List(Kind).Find(ID);
			if (Item == null) { return false; }
			if (Item.Link != null) { Item = Item.Link; }
			if (string.IsNullOrEmpty(Name) || Name == Item.Name)
			{
				Refresh(Item);
				return false;
			}
			SceneStep Step = new SceneStep { Item = Item, Before = Item.Values, NameBefore = Item.Name, NameAfter = Name };
			Item.Name = Name;
			if (Item.Values != null && Item.Dialog.SetName != null)
			{
				Item.Values = (byte[])Item.Values.Clone();
				fixed (byte* Data = Item.Values) { Item.Dialog.SetName(Data, Name); }
				if (Item.Dialog.Shown == Item)
				{
					Item.Dialog.Write(Item.Values);
					Item.Dialog.Send();
				}
			}
			Step.After = Item.Values;
			Record(Step);
			Refresh(Item);
			if (Item.List == Views) { Heliodons.RefreshViews(); }
			return true;
		}

		public static void Expand(EList Kind, ulong ID, bool IsExpanded)
		{
			SceneItem Item = List(Kind).Find(ID);
			if (Item == null || Item.IsExpanded == IsExpanded) { return; }
			Item.IsExpanded = IsExpanded;
			Refresh(Item);
		}

		/// <summary>
		/// Copies the selected items of the given type (with what they hold) next to them; the copies
		/// become the selection. Returns how many were copied.
		/// </summary>
		public static int Duplicate(EList Kind, int Type)
		{
			return Duplicate(Kind, Item => Item.Type == Type);
		}

		public static int DuplicateViews()
		{
			return Duplicate(EList.eViews, View => true);
		}

		private static int Duplicate(EList Kind, Predicate<SceneItem> Which)
		{
			SceneList List = XCScene.List(Kind);
			List<SceneItem> Copies = new List<SceneItem>();
			foreach (SceneItem Item in List.Selection().FindAll(Which))
			{
				Copies.Add(List.Copy(Item, Item.ParentID, true));
			}
			Reselect(List, Copies);
			return Copies.Count;
		}

		/// <summary>
		/// Removes the selected items of the given types, with what they hold. Returns how many.
		/// </summary>
		public static int Delete(EList Kind, params int[] Types)
		{
			return Delete(Kind, Item => Array.IndexOf(Types, Item.Type) >= 0);
		}

		private static int Delete(EList Kind, Predicate<SceneItem> Which)
		{
			SceneList List = XCScene.List(Kind);
			List<SceneItem> Gone = List.Selection().FindAll(Which);
			foreach (SceneItem Item in Gone)
			{
				List.Remove(Item);
			}
			if (Gone.Count > 0)
			{
				List.Send();
				if (List == Views) { Heliodons.Send(); }
			}
			return Gone.Count;
		}

		/// <summary>
		/// Moves (or copies) the selected items of the given type under Parent (0: the top).
		/// </summary>
		public static void MoveTo(EList Kind, int Type, ulong Parent, bool Copy)
		{
			SceneList List = XCScene.List(Kind);
			List<SceneItem> Moved = new List<SceneItem>();
			foreach (SceneItem Item in List.Selection())
			{
				if (Item.Type != Type || Item.ID == Parent) { continue; }
				if (Copy)
				{
					Moved.Add(List.Copy(Item, Parent, false));
				}
				else
				{
					Item.ParentID = Parent;
					Moved.Add(Item);
				}
			}
			if (Moved.Count > 0) { Reselect(List, Moved); }
		}

		/// <summary>
		/// A new heliodon like the one shown, on the given date; it becomes the selection.
		/// </summary>
		public static void AddHeliodon(int Day, int Month, int Year)
		{
			SceneDialog Entry = Find((XCDialog*)Engine.Instance.HeliodonContainer.Inspector);
			SceneItem Item = new SceneItem { ID = NewID(), Name = Heliodons.NewName(Entry.Shown.Name ?? "Heliodon"), Type = (int)HeliodonData.WEHeliodonNodeType.eHeliodonNode, Dialog = Entry, Values = Entry.Read() };
			fixed (byte* Data = Item.Values)
			{
				XCHeliodonData* Heliodon = (XCHeliodonData*)Data;
				Heliodon->mName.Set(Item.Name);
				Heliodon->mLocationType = HeliodonData.HeliodonPlacement.kByDateAndPlace;
				Heliodon->mDateDay = Day;
				Heliodon->mDateMonth = Month;
				Heliodon->mDateYear = Year;
			}
			Heliodons.Add(Item);
			Reselect(Heliodons, new List<SceneItem> { Item });
		}

		private static void Reselect(SceneList List, List<SceneItem> Selection)
		{
			if (Selection.Count == 0) { return; }
			foreach (SceneItem Item in List.Items)
			{
				Item.IsSelected = Selection.Contains(Item);
			}
			List.Send();
			if (List == Views) { Heliodons.Send(); }
			SceneItem Last = Selection[Selection.Count - 1];
			if (Last.Values != null) { Show(Last); }
		}
	}
}
