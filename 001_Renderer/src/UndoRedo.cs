namespace Renderer
{
	/// <summary>
	/// Undo and redo of the engine's changes. The steps are kept by the engine's undo manager; this
	/// class asks it and relays its changes to the interface.
	/// </summary>
	public class UndoRedo
	{
		public delegate void UpdateUndoRedoHandler();

		public event UpdateUndoRedoHandler UIUpdateUndoRedo;

		private unsafe XCUndoManager* Manager;

		public unsafe UndoRedo(XCUndoManager* inManager)
		{
			Manager = inManager;
		}

		public unsafe void Undo()
		{
			Manager->Undo();
		}

		public unsafe void Redo()
		{
			Manager->Redo();
		}

		public unsafe bool CanUndo()
		{
			return Manager->UndoCount > 0;
		}

		public unsafe bool CanRedo()
		{
			return Manager->RedoCount > 0;
		}

		/// <summary>
		/// Called by the engine when what can be undone or redone changed.
		/// </summary>
		public void UpdateUndoRedo()
		{
			UpdateUndoRedoHandler handler = UIUpdateUndoRedo;
			if (handler != null)
			{
				handler();
			}
		}
	}
}
