// Stands in for what every native dialog and inspector of the render engine has in common: the
// XC*Data struct it shows, and the applying of a change that a container validated. Every WC*Dialog,
// WC*Inspector and XC*Dialog stand-in starts with this part, so a container can cast one to another.
using System;
using System.Runtime.InteropServices;

namespace Renderer
{
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct XCDialog
	{
		/// <summary>
		/// Called after a dialog applied a validated change (Changed tells whether its data differed
		/// from what it applied before); what it returns is the dialog's answer. Without it the
		/// answer is Changed.
		/// </summary>
		public delegate bool ApplyHandler(XCDialog* Dialog, int Action, bool Changed);

		public static ApplyHandler Apply;

		/// <summary>
		/// The dialog's data, an XC*Data struct of DataSize bytes.
		/// </summary>
		public void* Data;

		/// <summary>
		/// A copy of the data as the dialog last applied it.
		/// </summary>
		public void* Current;

		/// <summary>
		/// The defaults that SetDefault stored, once HasDefaults.
		/// </summary>
		public void* Defaults;

		public bool HasDefaults;
		public int DataSize;
		public int LastAction;
		public int Changes;

		/// <summary>
		/// Allocates a dialog of type T with a zeroed D as its data (and room for its applied copy and
		/// defaults), in one block of unmanaged memory that Module1.delete frees.
		/// </summary>
		public static T* New<T, D>() where T : unmanaged where D : unmanaged
		{
			int Size = sizeof(T) + 3 * sizeof(D);
			byte* Block = (byte*)Marshal.AllocHGlobal(Size);
			for (int i = 0; i < Size; i++) { Block[i] = 0; }
			XCDialog* Dialog = (XCDialog*)Block;
			Dialog->Data = Block + sizeof(T);
			Dialog->Current = Block + sizeof(T) + sizeof(D);
			Dialog->Defaults = Block + sizeof(T) + 2 * sizeof(D);
			Dialog->DataSize = sizeof(D);
			return (T*)Block;
		}

		/// <summary>
		/// Takes the data as it is now as applied, as after the engine filled it.
		/// </summary>
		public void Sync()
		{
			if (Data == null) { return; }
			Buffer.MemoryCopy(Data, Current, DataSize, DataSize);
		}

		public void SetDefault()
		{
			Buffer.MemoryCopy(Data, Defaults, DataSize, DataSize);
			HasDefaults = true;
		}

		/// <summary>
		/// Puts the stored defaults back into the data and applies them; without stored defaults the
		/// data stays as it is.
		/// </summary>
		public void UseDefault()
		{
			if (!HasDefaults) { return; }
			Buffer.MemoryCopy(Defaults, Data, DataSize, DataSize);
			Notify();
		}

		/// <summary>
		/// Takes the data that a command of the dialog changed as applied, and sends it back.
		/// </summary>
		public void Notify()
		{
			Sync();
			fixed (XCDialog* Self = &this)
			{
				XCScene.Notify(Self);
			}
		}

		/// <summary>
		/// Sends the data as it is now, not applied yet.
		/// </summary>
		public void Preview()
		{
			fixed (XCDialog* Self = &this)
			{
				XCScene.Push(Self);
			}
		}

		/// <summary>
		/// Opens the dialog as the sub-inspector of the given type: the engine announces the opening
		/// and sends its data.
		/// </summary>
		public void Open(int Type)
		{
			fixed (XCDialog* Self = &this)
			{
				XCScene.Open(Self, Type);
			}
		}

		/// <summary>
		/// Closes the dialog with the given closing action (SubInspector.WEDialogClosingAction).
		/// </summary>
		public void Close(int Action)
		{
			fixed (XCDialog* Self = &this)
			{
				XCScene.Close(Self, Action);
			}
		}

		/// <summary>
		/// Applies the data that a container has just written: answers whether it differs from what
		/// was applied before, unless Apply gives another answer.
		/// </summary>
		public bool ValidateChange(int Action)
		{
			if (Data == null) { return false; }
			bool Changed = false;
			for (int i = 0; i < DataSize && !Changed; i++)
			{
				Changed = ((byte*)Data)[i] != ((byte*)Current)[i];
			}
			if (Changed)
			{
				Buffer.MemoryCopy(Data, Current, DataSize, DataSize);
				Changes++;
			}
			LastAction = Action;
			ApplyHandler Handler = Apply;
			if (Handler == null) { return Changed; }
			fixed (XCDialog* Self = &this)
			{
				return Handler(Self, Action, Changed);
			}
		}
	}
}
