// Stands in for the render engine's native functions that the managed side calls through Module1
// (names as the code writes them). Each works on the object it is given: the dialog commands change
// the dialog's data and apply it, the others keep their state in the native objects.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Renderer;

internal static unsafe class Module1
{
	// Memory

	public static void* @new(ulong Size)
	{
		return (void*)Marshal.AllocHGlobal((IntPtr)(long)Size);
	}

	public static void delete(void* Memory, ulong Size)
	{
		if (Memory != null) { Marshal.FreeHGlobal((IntPtr)Memory); }
	}

	// Space mouse (3Dconnexion): the stand-in opens no device, so there is nothing to close.

	/// <summary>
	/// Opens the space mouse for the window: there is none, so no device.
	/// </summary>
	public static void* SiOpen(HWND__* Window)
	{
		return null;
	}

	public static void SiClose(long Device)
	{
	}

	public static void SiTerminate()
	{
	}

	// Views and renderers

	/// <summary>
	/// Something dragged enters the view.
	/// </summary>
	public static void bchm(Melravan.Alhena.XCEventResponder* View)
	{
		View->Dragging = true;
	}

	/// <summary>
	/// Something dragged leaves the view.
	/// </summary>
	public static void bchl(Melravan.Alhena.XCEventResponder* View)
	{
		View->Dragging = false;
	}

	/// <summary>
	/// Builds a final renderer on the given memory.
	/// </summary>
	public static WCFinalRenderer* asge(WCFinalRenderer* Memory)
	{
		Memory->Window = null;
		Memory->Width = 0;
		Memory->Height = 0;
		return Memory;
	}

	public static void ansq(WCFinalRenderer* Renderer, HWND__* Window)
	{
		Renderer->Window = Window;
	}

	public static void ansr(WCFinalRenderer* Renderer, int Width, int Height)
	{
		Renderer->Width = Width;
		Renderer->Height = Height;
	}

	// Contextual menus

	private static XCContextualMenuManager* ContextualMenuManager;

	/// <summary>
	/// The manager of the contextual menus, made on first use.
	/// </summary>
	public static XCContextualMenuManager* bcaq()
	{
		if (ContextualMenuManager == null)
		{
			ContextualMenuManager = (XCContextualMenuManager*)Marshal.AllocHGlobal(sizeof(XCContextualMenuManager));
			ContextualMenuManager->SelectedOption = -1;
		}
		return ContextualMenuManager;
	}

	/// <summary>
	/// The user chose an option of the last contextual menu: the engine carries it out.
	/// </summary>
	public static void bcao(XCContextualMenuManager* Manager, int Id)
	{
		Manager->SelectedOption = Id;
		XCScene.RunMenuOption(Id);
	}

	// Units

	public static av_UnitManager.EUnit GetUnit(av_UnitManager* Manager)
	{
		return Manager->Unit;
	}

	public static void SetUnit(av_UnitManager* Manager, av_UnitManager.EUnit Unit)
	{
		Manager->Unit = Unit;
	}

	public static int GetPrecision(av_UnitManager* Manager)
	{
		return Manager->Precision;
	}

	public static void SetPrecision(av_UnitManager* Manager, int Precision)
	{
		Manager->Precision = Precision;
	}

	// NativeStandard.NativeValue (0x18 bytes)

	public static void bbnl(NativeStandard.NativeValue* Destination, NativeStandard.NativeValue* Source)
	{
		Buffer.MemoryCopy(Source, Destination, 0x18, 0x18);
	}

	public static void amjc(NativeStandard.NativeValue* Value)
	{
		byte* Bytes = (byte*)Value;
		for (int i = 0; i < 0x18; i++) { Bytes[i] = 0; }
	}

	// Filter dialog

	public static void WCFilterDialog_UseDefaultValues(XCFilterDialog* Dialog)
	{
		Dialog->Base.UseDefault();
	}

	public static void WCFilterDialog_SetDefaultValues(XCFilterDialog* Dialog)
	{
		Dialog->Base.SetDefault();
	}

	public static void WCFilterDialog_ToggleDofPickingMode(XCFilterDialog* Dialog)
	{
		XCFilterData* Data = (XCFilterData*)Dialog->Base.Data;
		Data->mDofPickingFlag = !Data->mDofPickingFlag;
		Dialog->Base.Notify();
	}

	// Model information dialog: the anchor of the model moves from face to face of its bounding box
	// until it is applied or reset to the applied one.

	public static void clrSetNewAnchorOnNextBboxFace(XCModelInfoDialog* Dialog)
	{
		MoveAnchor(Dialog, 1);
	}

	public static void clrSetNewAnchorOnPrevBboxFace(XCModelInfoDialog* Dialog)
	{
		MoveAnchor(Dialog, -1);
	}

	public static void clrResetNewAnchor(XCModelInfoDialog* Dialog)
	{
		XCModelInfoDialogData* Data = (XCModelInfoDialogData*)Dialog->Base.Data;
		Data->mModelOrigin = ((XCModelInfoDialogData*)Dialog->Base.Current)->mModelOrigin;
		Dialog->Base.Preview();
	}

	public static void clrApplyNewAnchor(XCModelInfoDialog* Dialog)
	{
		Dialog->Base.Notify();
	}

	private static void MoveAnchor(XCModelInfoDialog* Dialog, int Step)
	{
		// The faces are the origins after kUnitialized.
		int Count = (int)ModelInfoDialogData.WEModelOrigin.kCenterCameraTarget;
		XCModelInfoDialogData* Data = (XCModelInfoDialogData*)Dialog->Base.Data;
		int Face = ((int)Data->mModelOrigin - 1 + Step + Count) % Count;
		Data->mModelOrigin = (ModelInfoDialogData.WEModelOrigin)(Face + 1);
		Dialog->Base.Preview();
	}

	// Fog dialog

	public static void bcht(XCFogDialog* Dialog)
	{
		XCFogData* Data = (XCFogData*)Dialog->Base.Data;
		Data->mFogPickingFlag = !Data->mFogPickingFlag;
		Dialog->Base.Notify();
	}

	// Ground dialog

	public static void bchw(XCGroundDialog* Dialog)
	{
		Dialog->Base.UseDefault();
	}

	public static void bchv(XCGroundDialog* Dialog)
	{
		Dialog->Base.SetDefault();
	}

	public static void bchu(XCGroundDialog* Dialog)
	{
		XCGroundData* Data = (XCGroundData*)Dialog->Base.Data;
		Data->mGroundPickingState = !Data->mGroundPickingState;
		Dialog->Base.Notify();
	}

	// Insertion dialog

	public static void bcia(XCInsertionBaseDialog* Dialog)
	{
		Dialog->Base.UseDefault();
	}

	/// <summary>
	/// Goes to the next step of the insertion, up to the last.
	/// </summary>
	public static void bchz(XCInsertionBaseDialog* Dialog)
	{
		XCInsertionData* Data = (XCInsertionData*)Dialog->Base.Data;
		if (Data->mStep < InsertionData.WEInsertionStep.kForeground)
		{
			Data->mStep++;
		}
		Dialog->Base.Notify();
	}

	/// <summary>
	/// Makes a heliodon of the scene on the date of the background's EXIF data, when the background
	/// has valid ones; it becomes the selected heliodon.
	/// </summary>
	public static void bchy(XCInsertionBaseDialog* Dialog)
	{
		XCBackgroundExifData Exif = ((XCInsertionData*)Dialog->Base.Data)->mBackgroundExif;
		if (!Exif.mValid) { return; }
		XCScene.AddHeliodon(Exif.mDay, Exif.mMonth, Exif.mYear);
	}

	// Laser dialog

	public static void bcid(XCLaserDialog* Dialog)
	{
		XCLaserData* Data = (XCLaserData*)Dialog->Base.Data;
		Data->mPickingPlaneState = !Data->mPickingPlaneState;
		Dialog->Base.Notify();
	}

	public static void bcic(XCLaserDialog* Dialog)
	{
		XCLaserData* Data = (XCLaserData*)Dialog->Base.Data;
		Data->mPickingDistanceState = !Data->mPickingDistanceState;
		Dialog->Base.Notify();
	}

	// Location dialog

	/// <summary>
	/// Adds the edited town to the list of towns (once) and selects it.
	/// </summary>
	public static void bcim(XCLocationDialog* Dialog)
	{
		XCLocationData* Data = (XCLocationData*)Dialog->Base.Data;
		ArrayList Towns = Data->mTownPopup.Get();
		string Town = Data->mTown.Get();
		if (Town.Length > 0 && !Towns.Contains(Town) && Towns.Count < AStringArray.Capacity)
		{
			Towns.Add(Town);
			Data->mTownPopup.Set(Towns);
		}
		Data->mTownPopupIndex = Towns.IndexOf(Town);
		Data->mDeleteAvailable = Data->mTownPopupIndex >= 0;
		Dialog->Base.Notify();
	}

	/// <summary>
	/// Removes the selected town from the list.
	/// </summary>
	public static void bcil(XCLocationDialog* Dialog)
	{
		XCLocationData* Data = (XCLocationData*)Dialog->Base.Data;
		ArrayList Towns = Data->mTownPopup.Get();
		if (Data->mTownPopupIndex >= 0 && Data->mTownPopupIndex < Towns.Count)
		{
			Towns.RemoveAt(Data->mTownPopupIndex);
			Data->mTownPopup.Set(Towns);
			Data->mTownPopupIndex = Math.Min(Data->mTownPopupIndex, Towns.Count - 1);
		}
		Data->mDeleteAvailable = Data->mTownPopupIndex >= 0;
		Dialog->Base.Notify();
	}

	public static void bcik(XCLocationDialog* Dialog, bool Flag)
	{
		((XCLocationData*)Dialog->Base.Data)->mEditFlag = Flag;
		Dialog->Base.Notify();
	}

	// Material reassignment dialog

	public static void bckm(XCReaffectMaterialDialog* Dialog, XCReaffectMaterialDialog.ESelectionMode Mode)
	{
		((XCReaffectMaterialData*)Dialog->Base.Data)->mSelectionMode = (ReaffectMaterialData.WESelectionMode)Mode;
		Dialog->Base.Notify();
	}

	public static void bckl(XCReaffectMaterialDialog* Dialog, bool Duplicate)
	{
		((XCReaffectMaterialData*)Dialog->Base.Data)->mDuplicateMaterial = Duplicate;
		Dialog->Base.Notify();
	}

	public static void bckj(XCReaffectMaterialDialog* Dialog, uint Index)
	{
		((XCReaffectMaterialData*)Dialog->Base.Data)->mMaterialListIndex = (int)Index;
		Dialog->Base.Notify();
	}

	/// <summary>
	/// Drops the faces picked so far.
	/// </summary>
	public static void bcki(XCReaffectMaterialDialog* Dialog)
	{
		((XCReaffectMaterialData*)Dialog->Base.Data)->mSelectionMode = ReaffectMaterialData.WESelectionMode.eNone;
		Dialog->Base.Notify();
	}

	/// <summary>
	/// The dialog's OK: with a new name, makes a material of it in the document (a copy of the chosen
	/// one when duplicated) and chooses it. Refuses while OK is off (no faces picked, no material
	/// named or chosen), or when the document has a material of the name.
	/// </summary>
	public static bool bckh(XCReaffectMaterialDialog* Dialog)
	{
		XCReaffectMaterialData* Data = (XCReaffectMaterialData*)Dialog->Base.Data;
		ArrayList Materials = Data->mMaterialList.Get();
		string Name = Data->mNewMaterialName.Get();
		if (!Data->mOKState || Name.Length == 0)
		{
			return Data->mOKState;
		}
		if (Materials.Count >= AStringArray.Capacity || !XCScene.NewMaterial(Name, Data->mDuplicateMaterial ? Data->mMaterialListIndex : -1))
		{
			return false;
		}
		Materials.Add(Name);
		Data->mMaterialList.Set(Materials);
		Data->mMaterialListIndex = Materials.Count - 1;
		Dialog->Base.Notify();
		return true;
	}

	/// <summary>
	/// Gives up the new material.
	/// </summary>
	public static void bckg(XCReaffectMaterialDialog* Dialog)
	{
		XCReaffectMaterialData* Data = (XCReaffectMaterialData*)Dialog->Base.Data;
		Data->mNewMaterialName.Set(null);
		Data->mDuplicateMaterial = false;
		Dialog->Base.Notify();
	}

	// Render parameters dialog

	public static void WCRenderParamDialog_UseDefault(XCRenderParamDialog* Dialog)
	{
		Dialog->Base.UseDefault();
	}

	public static void WCRenderParamDialog_SetDefault(XCRenderParamDialog* Dialog)
	{
		Dialog->Base.SetDefault();
	}

	public static void WCRenderParamDialog_MultiplySize(XCRenderParamDialog* Dialog)
	{
		XCRenderParameter* Data = (XCRenderParameter*)Dialog->Base.Data;
		Data->mWidth *= 2;
		Data->mHeight *= 2;
		Dialog->Base.Notify();
	}

	public static void WCRenderParamDialog_DivideSize(XCRenderParamDialog* Dialog)
	{
		XCRenderParameter* Data = (XCRenderParameter*)Dialog->Base.Data;
		Data->mWidth = Math.Max(Data->mWidth / 2, 1);
		Data->mHeight = Math.Max(Data->mHeight / 2, 1);
		Dialog->Base.Notify();
	}

	// View coordinates dialog

	public static void bcov(XCViewCoordinatesDialog* Dialog)
	{
		XCViewCoordinatesDialogData* Data = (XCViewCoordinatesDialogData*)Dialog->Base.Data;
		Data->mPickingState = !Data->mPickingState;
		Dialog->Base.Notify();
	}
}
