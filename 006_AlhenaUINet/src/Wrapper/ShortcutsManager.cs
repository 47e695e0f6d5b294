using System.Windows.Input;
using WindowsStyle.Tools;
using AlhenaUINet.View;
using AlhenaUINet.ViewModel;
using static Renderer.Document;
using static Renderer.Camera2D;
using Renderer;
using WindowsStyle.EventCommunication;
using System;
using AlhenaUINet.View.Windows;
namespace AlhenaUINet.Wrapper
{
	/// <summary>
	/// Class used to manage plugin shortcuts
	/// </summary>
	public class ShortcutsManager
	{
		#region Properties
		
		/// <summary>
		/// This is read on every Save call, so changing it takes effect on the next shortcut press
		/// with no re-registration.
		/// </summary>
		private bool _RedirectSaveToSaveAs;
		/// <summary>
		/// Redirect save to save as
		/// </summary>
		public bool RedirectSaveToSaveAs 
		{
			get 
			{
				return _RedirectSaveToSaveAs;
			}
			set 
			{
				_RedirectSaveToSaveAs = value;
			}
		}	
		#endregion Properties
		
		#region Constructors
		/// <summary>
		/// Constructors
		/// </summary>
		public ShortcutsManager()
		{
			// By default Save writes to the current document. It goes through Save As only after a
			// caller sets this flag.
			RedirectSaveToSaveAs = false;
		}
		#endregion Constructors
		
		#region Events
		#region Actions
		/// <summary>
		/// Perform the action of the shortcut on key up
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">WindowsStyle.Tools.ShortcutMgrEventArgs</param>
		public void SendShortcutUp(object sender, ShortcutMgrEventArgs e)
		{
            // The delegate's method name doubles as the key name. A handler can only reach the
            // preview if its name exactly matches a member of UCMainContent.PreviewKey.
            SendShortcutUp(e.MContext.Method.Name);
            // The key is marked handled even when the name does not parse or the action is
            // refused, so it never reaches other handlers.
            e.KeyEventArgs.Handled = true;
		}
		
		/// <summary>
		/// Perform the action of the shortcut on key up
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">WindowsStyle.Tools.ShortcutMgrEventArgs</param>
		public void Send2DShortcutUp(object sender, ShortcutMgrEventArgs e)
		{
            // The same name lookup is used here, but against Window2DView.PreviewKey. A name that
            // exists only in the main preview enum is ignored here.
            Send2DShortcutUp(e.MContext.Method.Name);
            // The key is consumed whether or not the 2D window received it.
            e.KeyEventArgs.Handled = true;
		}	
		#region Edit
		/// <summary>
		/// Undo the last action
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
		/// <param name="e">KeyEventArgs</param>
		public void Undo(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			// Both the typed overload and the parameterless overload share the name. Only the
			// argument list decides which one runs.
			Undo();
            e.Handled = true;
		}
		/// <summary>
		/// Redo the last undone operation
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
		/// <param name="e">KeyEventArgs</param>
		public void Redo(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Redo();
            e.Handled = true;
		}
		/// <summary>
		/// Send "Cut" command to the current document
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Cut(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Cut();
            e.Handled = true;
		}
		/// <summary>
		/// Send "Copy" command to the current document
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Copy(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Copy();
            e.Handled = true;
		}
		/// <summary>
		/// Paste the current derive
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Paste(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Paste();
            e.Handled = true;
		}
		/// <summary>
		/// Delete the current selection
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Delete(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Delete();
            e.Handled = true;
		}
		/// <summary>
		/// Rename the current object
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Rename(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Rename();
            e.Handled = true;
		}
		#endregion Edit
		#region File
		/// <summary>
		/// Save the current document
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Save(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Save();
            e.Handled = true;
		}
		/// <summary>
		/// Close the current document
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Close(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Close();
            e.Handled = true;
		}
		/// <summary>
		/// Quit Artantis
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Quit(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Quit();
            e.Handled = true;
		}
		/// <summary>
		/// Method Open
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Open(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Open();
            e.Handled = true;
		}
		#endregion File
		#region Inspector
		/// <summary>
		/// Method Shaders
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Shaders(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Shaders();
            e.Handled = true;
		}
		/// <summary>
		/// Method Lights
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Lights(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Lights();
            e.Handled = true;
		}
		/// <summary>
		/// Method Heliodons
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Heliodons(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Heliodons();
            e.Handled = true;
		}
		/// <summary>
		/// Method Objects
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Objects(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Objects();
            e.Handled = true;
		}
		/// <summary>
		/// Method Perspectives
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Perspectives(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Perspectives();
            e.Handled = true;
		}
		/// <summary>
		/// Method Parallele
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Parallele(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Parallele();
            e.Handled = true;
		}
		/// <summary>
		/// Method Panorama
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Panorama(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Panorama();
            e.Handled = true;
		}		
		/// <summary>
		/// Method VRObjects
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void VRObjects(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			VRObjects();
            e.Handled = true;
		}
		/// <summary>
		/// Method Animation
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Animation(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Animation();
            e.Handled = true;
		}
		#endregion Inspector
		#region Tools
		/// <summary>
		/// Method Help
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Help(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Help();
            e.Handled = true;
		}
		/// <summary>
		/// Method view 2D
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void View2D(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			View2D();
            e.Handled = true;
		}
		/// <summary>
		/// Method Preferences
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Properties(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Properties();
            e.Handled = true;
		}
		#endregion Tools
		#region Navigation
		#region Palettes
		/// <summary>
		/// Method Store
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Store(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Store();
            e.Handled = true;
		}
		/// <summary>
		/// Method Catalogue
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Catalogue(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Catalogue();
            e.Handled = true;
		}
		/// <summary>
		/// Method Postcard
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Postcard(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Postcard();
            e.Handled = true;
		}
		/// <summary>
		/// Method Timeline
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Timeline(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Timeline();
            e.Handled = true;
		}
		/// <summary>
		/// Method Scene Info
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void SceneInfo(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			SceneInfo();
            e.Handled = true;
		}
		/// <summary>
		/// Method Final
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Final(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Final();
            e.Handled = true;
		}
		/// <summary>
		/// Method Crop
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Crop(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Crop();
            e.Handled = true;
		}
		/// <summary>
		/// Method Bottom Panel
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void BottomPanel(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			BottomPanel();
            e.Handled = true;
		}
		/// <summary>
		/// Method LeftPanel
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void LeftPanel(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			LeftPanel();
            e.Handled = true;
		}
		#endregion Palettes
		#region Preview
		/// <summary>
		/// Method GoToPan
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void GoToPan(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			GoToPan();
            e.Handled = true;
		}
		/// <summary>
		/// Method IncreaseSize
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void IncreaseSize(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			IncreaseSize();
            e.Handled = true;
		}
		/// <summary>
		/// Method DecreaseSize
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void DecreaseSize(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			DecreaseSize();
            e.Handled = true;
		}
		/// <summary>
		/// Method Fit
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Fit(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Fit();
            e.Handled = true;
		}
		/// <summary>
		/// Method Pan
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Pan(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Pan();
            e.Handled = true;
		}
		/// <summary>
		/// Method Zoom
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Zoom(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Zoom();
            e.Handled = true;
		}
		/// <summary>
		/// Method Navigate
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Navigate(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Navigate();
            e.Handled = true;
		}
		/// <summary>
		/// Method Transparent
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Transparent(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Transparent();
            e.Handled = true;
		}
		/// <summary>
		/// Method Reflection
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void Reflection(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			Reflection();
            e.Handled = true;
		}
		/// <summary>
		/// Rotate 45° to the right the overlay
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void OverlayRotateRight(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e) 
		{
			OverlayRotateRight();
            e.Handled = true;
		}
		/// <summary>
		/// Rotate 45° to the left the overlay
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void OverlayRotateLeft(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e) 
		{
			OverlayRotateLeft();
            e.Handled = true;
		}
		#endregion Preview
		#region 2DView
		/// <summary>
		/// Method 2D View Top
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void View2DTop(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			View2DTop();
            e.Handled = true;
		}
		/// <summary>
		/// Method 2D View Front
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void View2DFront(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			View2DFront();
            e.Handled = true;
		}
		/// <summary>
		/// Method 2D View Right
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void View2DRight(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			View2DRight();
            e.Handled = true;
		}
		/// <summary>
		/// Method 2D View Left
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void View2DLeft(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			View2DLeft();
            e.Handled = true;
		}
		/// <summary>
		/// Method 2D View Back
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void View2DBack(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			View2DBack();
            e.Handled = true;
		}
		/// <summary>
		/// Method 2D View Increase
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void View2DIncrease(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			View2DIncrease();
            e.Handled = true;
		}
		/// <summary>
		/// Method 2D View Decrease
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void View2DDecrease(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			View2DDecrease();
            e.Handled = true;
		}
		/// <summary>
		/// Method 2D View Fit
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void View2DFit(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			View2DFit();
            e.Handled = true;
		}
		/// <summary>
		/// Method 2D View Pan
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void View2DPan(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			View2DPan();
            e.Handled = true;
		}
		/// <summary>
		/// Method 2D View Zoom
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void View2DZoom(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
		{
			View2DZoom();
            e.Handled = true;
		}
		/// <summary>
		/// Rotate 45° to the right the overlay
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void View2DOverlayRotateRight(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e) 
		{
			View2DOverlayRotateRight();
            e.Handled = true;
		}
		/// <summary>
		/// Rotate 45° to the left the overlay
		/// </summary>
		/// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
		public void View2DOverlayRotateLeft(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e) 
		{
			View2DOverlayRotateLeft();
            e.Handled = true;
		}
        /// <summary>
        /// Method 2D View Attachment Point
        /// </summary>
        /// <param name="Shortcut">ShortcutKey</param>
        /// <param name="e">KeyEventArgs</param>
        public void View2DAttachmentPoint(ShortcutKey Shortcut, System.Windows.Input.KeyEventArgs e)
        {
            View2DAttachmentPoint();
            e.Handled = true;
        }
		#endregion 2DView
		#endregion Navigation
		#endregion Actions
		#endregion Events
        
        #region Methods
        #region Actions

        /// <summary>
        /// Perform the action of the shortcut on key up
        /// </summary>
        /// <param name="MethodName">MethodName</param>
        public void SendShortcutUp(string MethodName)
        {
            // Enum.TryParse needs a local out variable. Its value is used only when the parse
            // succeeds.
            AlhenaUINet.View.UCMainContent.PreviewKey Action;

            if (CanSendShortcutUp())
            {
                // The parse is case-sensitive and accepts only names or numeric strings. A method
                // name with no matching member does nothing and raises no error.
                if (Enum.TryParse(MethodName, out Action))
                {
                    // Key-up events go through SendUpKey, while the actions below use SendKey.
                    // Both are keyed by the same PreviewKey members.
                    AlhenaUINet.Wrapper.AppManager.Instance.MainWindow.UCMain.UCMainContent.SendUpKey(Action);
                }
            }
        }

        /// <summary>
        /// Perform the action of the shortcut on key up
        /// </summary>
        /// <param name="MethodName">MethodName</param>
        public void Send2DShortcutUp(string MethodName)
        {
            AlhenaUINet.View.Windows.Window2DView.PreviewKey Action;

            if (CanSend2DShortcutUp())
            {
                // The same case-sensitive parse is used here, and an unmatched name is silently
                // dropped.
                if (Enum.TryParse(MethodName, out Action))
                {
                    // WindowView2D is dereferenced here without the null check that the CanView2D*
                    // methods perform. CanSend2DShortcutUp always returns true, so it does not
                    // guard this call.
                    AlhenaUINet.Wrapper.AppManager.Instance.WindowView2D.SendUpKey(Action);
                }
            }
        }

		#region Edit
        /// <summary>
        /// Undo the last action
        /// </summary>
        public void Undo()
        {
            // The engine's undo stack is queried and used only after the document and modal checks
            // pass.
            if (CanUndo())
                Renderer.Engine.Instance.WUndoRedo.Undo();
        }
        /// <summary>
        /// Redo the last undone operation
        /// </summary>
        public void Redo()
        {
            if (CanRedo())
                Renderer.Engine.Instance.WUndoRedo.Redo();
        }
		/// <summary>
		/// Send "Cut" command to the current document
		/// </summary>
		public void Cut()
		{
			// The engine decides whether Cut is available through GetEditMenuItemState, so the
			// shortcut follows the same state as the edit menu item.
			if (CanCut())
				Renderer.Engine.Instance.WDocument.EditMenuItemAction(Renderer.Document.WEEditMenuItem.eEditCut);
		}
		/// <summary>
		/// Send "Copy" command to the current document
		/// </summary>
		public void Copy()
		{
			if (CanCopy())
				Renderer.Engine.Instance.WDocument.EditMenuItemAction(Renderer.Document.WEEditMenuItem.eEditCopy);
		}
		/// <summary>
		/// Paste the current derive
		/// </summary>
		public void Paste()
		{
			if (CanPaste())
				Renderer.Engine.Instance.WDocument.EditMenuItemAction(Renderer.Document.WEEditMenuItem.eEditPaste);
		}
		/// <summary>
		/// Delete the current selection
		/// </summary>
		public void Delete()
		{
			if (CanDelete())
				Renderer.Engine.Instance.WDocument.EditMenuItemAction(Renderer.Document.WEEditMenuItem.eEditDelete);
		}
		/// <summary>
		/// Rename the current object
		/// </summary>
		public void Rename()
		{
			// Rename goes through the messenger instead of the engine. Whoever subscribes to
			// EActionType.Rename performs it.
			if (CanRename())
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.Rename));
		}
		#endregion Edit
		#region File
		/// <summary>
		/// Save the current document
		/// </summary>
		public void Save()
		{
            // Save is gated only on an open document. Unlike the edit actions, it does not check
            // for an open modal.
            if (CanSave())
            {
                // When the flag is set, Save always prompts through SaveAs with the
                // ArtlantisDocument output type, even for a document that already has a path.
                if (!RedirectSaveToSaveAs)
                    Wrapper.AppManager.Instance.Save();
                else
                    Wrapper.AppManager.Instance.SaveAs(PluginManager.ExtensionOutType.ArtlantisDocument);
            }
		}
		/// <summary>
		/// Close the current document
		/// </summary>
		public void Close()
		{
            // Close is gated only on an open document, with no modal check.
            if (CanClose())
                Wrapper.AppManager.Instance.Close();
		}
		/// <summary>
		/// Quit Artantis
		/// </summary>
		public void Quit()
		{
            // CanQuit always returns true, so Quit is attempted even while a modal is open.
            if (CanQuit())
                Wrapper.AppManager.Instance.Quit();
		}
		/// <summary>
		/// Method Open
		/// </summary>
		public void Open()
		{
            // CanOpen always returns true, so Open runs with or without a current document.
            if (CanOpen())
                Wrapper.AppManager.Instance.Open(PluginManager.ExtensionInType.ArtlantisDocument);
		}
		#endregion File
		#region Inspector
		/// <summary>
		/// Method Shaders
		/// </summary>
		public void Shaders()
		{
			// Every inspector shortcut passes through SetInspecteur. Only the WEInspectorKind
			// value differs between them.
			if (CanShaders())
				Wrapper.AppManager.Instance.SetInspecteur(WEInspectorKind.kWEInspectorShader);
		}
		/// <summary>
		/// Method Lights
		/// </summary>
		public void Lights()
		{
			if (CanLights())
				Wrapper.AppManager.Instance.SetInspecteur(WEInspectorKind.kWEInspectorLight);
		}
		/// <summary>
		/// Method Heliodons
		/// </summary>
		public void Heliodons()
		{
			if (CanHeliodons())
				Wrapper.AppManager.Instance.SetInspecteur(WEInspectorKind.kWEInspectorHeliodon);
		}
		/// <summary>
		/// Method Objects
		/// </summary>
		public void Objects()
		{
			if (CanObjects())
				Wrapper.AppManager.Instance.SetInspecteur(WEInspectorKind.kWEInspectorObject);
		}
		/// <summary>
		/// Method Perspectives
		/// </summary>
		public void Perspectives()
		{
			if (CanPerspectives())
				Wrapper.AppManager.Instance.SetInspecteur(WEInspectorKind.kWEInspectorPerspective);
		}
		/// <summary>
		/// Method Parallele
		/// </summary>
		public void Parallele()
		{
			if (CanParallele())
				Wrapper.AppManager.Instance.SetInspecteur(WEInspectorKind.kWEInspectorOrtho);
		}
		/// <summary>
		/// Method Panorama
		/// </summary>
		public void Panorama()
		{
			// Panorama, VR objects and animation also require IsStudioVersion. On other editions
			// these shortcuts are consumed but do nothing.
			if (CanPanorama())
				Wrapper.AppManager.Instance.SetInspecteur(WEInspectorKind.kWEInspectorPanorama);
		}
		/// <summary>
		/// Method VRObjects
		/// </summary>
		public void VRObjects()
		{
			if (CanVRObjects())
				Wrapper.AppManager.Instance.SetInspecteur(WEInspectorKind.kWEInspectorObjectVR);
		}
		/// <summary>
		/// Method Animation
		/// </summary>
		public void Animation()
		{
			if (CanAnimation())
				Wrapper.AppManager.Instance.SetInspecteur(WEInspectorKind.kWEInspectorAnimation);
		}
		#endregion Inspector
		#region Tools
		/// <summary>
		/// Method Help
		/// </summary>
		public void Help()
		{
			if (CanHelp())
				Wrapper.AppManager.Instance.LaunchHelp(Renderer.WHelpType.WE_HELP_NEW_MANUAL);
		}
		/// <summary>
		/// Method view 2D
		/// </summary>
		public void View2D()
		{
			// The 2D window is opened here. The View2D* navigation shortcuts below act only once
			// AppManager.WindowView2D is non-null.
			if (CanView2D())
                Wrapper.AppManager.Instance.OpenWindow(AppManager.WEWindowType.View2D);
		}
		/// <summary>
		/// Method Preferences
		/// </summary>
        public void Properties()
        {
            // Preferences needs no open document. It is blocked only by a modal window.
            if (CanProperties())
                Wrapper.AppManager.Instance.OpenWindow(AppManager.WEWindowType.Preferences);
        }
		#endregion Tools
		#region Navigation
		#region Palettes
		/// <summary>
		/// Method Store
		/// </summary>
		public void Store()
		{
			if (CanStore())
                Wrapper.AppManager.Instance.OpenWindow(AppManager.WEWindowType.Store);
		}
		/// <summary>
		/// Method Catalogue
		/// </summary>
		public void Catalogue()
		{
			// The Catalogue shortcut opens the window type named Switch.
			if (CanCatalogue())
				Wrapper.AppManager.Instance.OpenWindow(AppManager.WEWindowType.Switch);
		}
		/// <summary>
		/// Method Postcard
		/// </summary>
		public void Postcard()
		{
			if (CanPostcard())
                Wrapper.AppManager.Instance.OpenWindow(AppManager.WEWindowType.PostCard);
		}
		/// <summary>
		/// Method Timeline
		/// </summary>
		public void Timeline()
		{
		}
		/// <summary>
		/// Method Scene Info
		/// </summary>
		public void SceneInfo()
		{
			if (CanSceneInfo())
				Wrapper.AppManager.Instance.OpenWindow(AppManager.WEWindowType.SceneInfo);
		}
		/// <summary>
		/// Method Final
		/// </summary>
		public void Final()
		{
            if (CanFinal())
                Wrapper.AppManager.Instance.OpenWindow(AppManager.WEWindowType.Final);
		}
		/// <summary>
		/// Method Crop
		/// </summary>
		public void Crop()
		{
			// Crop is a toggle: each press flips the current VMMain.Crop value. It is allowed only
			// while CropEnabled is true.
			if (CanCrop())
				AlhenaUINet.ViewModel.VMBase.GetInstance<AlhenaUINet.ViewModel.VMMain>().Crop = !AlhenaUINet.ViewModel.VMBase.GetInstance<AlhenaUINet.ViewModel.VMMain>().Crop;
		}
		/// <summary>
		/// Method Bottom Panel
		/// </summary>
		public void BottomPanel()
		{
			// The bottom and left panel toggles are published as messages. They are gated only on
			// an open document, not on modals.
			if (CanBottomPanel())
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.BottomPanel));
		}
		/// <summary>
		/// Method LeftPanel
		/// </summary>
		public void LeftPanel()
		{
			if (CanLeftPanel())
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.LeftPanel));
		}
		#endregion Palettes
		#region Preview
		/// <summary>
		/// Method GoToPan
		/// </summary>
		public void GoToPan()
		{
			// Preview shortcuts forward a PreviewKey to the main content control. They assume
			// MainWindow.UCMain.UCMainContent exists whenever a document is open.
			if (CanGoToPan())
				AppManager.Instance.MainWindow.UCMain.UCMainContent.SendKey(AlhenaUINet.View.UCMainContent.PreviewKey.GoToPan);
		}
		/// <summary>
		/// Method IncreaseSize
		/// </summary>
		public void IncreaseSize()
		{
			if (CanIncreaseSize())
                AppManager.Instance.MainWindow.UCMain.UCMainContent.SendKey(AlhenaUINet.View.UCMainContent.PreviewKey.IncreaseSize);
		}
		/// <summary>
		/// Method DecreaseSize
		/// </summary>
		public void DecreaseSize()
		{
			if (CanDecreaseSize())
                AppManager.Instance.MainWindow.UCMain.UCMainContent.SendKey(AlhenaUINet.View.UCMainContent.PreviewKey.DecreaseSize);
                
		}
		/// <summary>
		/// Method Fit
		/// </summary>
		public void Fit()
		{
			// Fit is sent as a PreviewFit message, not as a PreviewKey, so it reaches whichever
			// component subscribes to that action.
			if (CanFit())
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.PreviewFit));
		}
		/// <summary>
		/// Method Pan
		/// </summary>
		public void Pan()
		{
			if (CanPan())
                AppManager.Instance.MainWindow.UCMain.UCMainContent.SendKey(AlhenaUINet.View.UCMainContent.PreviewKey.Pan);
		}
		/// <summary>
		/// Method Zoom
		/// </summary>
		public void Zoom()
		{
			if (CanZoom())
				AppManager.Instance.MainWindow.UCMain.UCMainContent.SendKey(AlhenaUINet.View.UCMainContent.PreviewKey.Zoom);
		}
		/// <summary>
		/// Method Navigate
		/// </summary>
		public void Navigate()
		{
			if (CanNavigate())
                AppManager.Instance.MainWindow.UCMain.UCMainContent.SendKey(AlhenaUINet.View.UCMainContent.PreviewKey.Navigate);
		}
		/// <summary>
		/// Method Transparent
		/// </summary>
		public void Transparent()
		{
			if (CanTransparent())
				AppManager.Instance.MainWindow.UCMain.UCMainContent.SendKey(AlhenaUINet.View.UCMainContent.PreviewKey.Transparent);
		}
		/// <summary>
		/// Method Reflection
		/// </summary>
		public void Reflection()
		{
			if (CanReflection())
                AppManager.Instance.MainWindow.UCMain.UCMainContent.SendKey(AlhenaUINet.View.UCMainContent.PreviewKey.Reflection);
		}
		/// <summary>
		/// Rotate 45° to the right the overlay
		/// </summary>
		public void OverlayRotateRight() 
		{
			// The overlay rotation step is applied by the receiver of the key. This method only
			// forwards OverlayRotateRight.
			if (CanOverlayRotateRight())
                AppManager.Instance.MainWindow.UCMain.UCMainContent.SendKey(AlhenaUINet.View.UCMainContent.PreviewKey.OverlayRotateRight);
		}
		/// <summary>
		/// Rotate 45° to the left the overlay
		/// </summary>
		public void OverlayRotateLeft() 
		{
			if (CanOverlayRotateLeft())
                AppManager.Instance.MainWindow.UCMain.UCMainContent.SendKey(AlhenaUINet.View.UCMainContent.PreviewKey.OverlayRotateLeft);
		}
		#endregion Preview
		#region 2DView
		/// <summary>
		/// Method 2D View Top
		/// </summary>
		public void View2DTop()
		{
			// The view-direction shortcuts change the 2D camera through AppManager.Set2DViewType,
			// not by sending a key to the window.
			if (CanView2DTop())
				Wrapper.AppManager.Instance.Set2DViewType(Renderer.Camera2D.WEViewType.eTop);
		}
		/// <summary>
		/// Method 2D View Front
		/// </summary>
		public void View2DFront()
		{
			if (CanView2DFront())
				Wrapper.AppManager.Instance.Set2DViewType(Renderer.Camera2D.WEViewType.eFront);
		}
		/// <summary>
		/// Method 2D View Right
		/// </summary>
		public void View2DRight()
		{
			if (CanView2DRight())
				Wrapper.AppManager.Instance.Set2DViewType(Renderer.Camera2D.WEViewType.eRight);
		}
		/// <summary>
		/// Method 2D View Left
		/// </summary>
		public void View2DLeft()
		{
			if (CanView2DLeft())
				Wrapper.AppManager.Instance.Set2DViewType(Renderer.Camera2D.WEViewType.eLeft);
		}
		/// <summary>
		/// Method 2D View Back
		/// </summary>
		public void View2DBack()
		{
			if (CanView2DBack())
				Wrapper.AppManager.Instance.Set2DViewType(Renderer.Camera2D.WEViewType.eBack);
		}
		/// <summary>
		/// Method 2D View Increase
		/// </summary>
		public void View2DIncrease()
		{
			if (CanView2DIncrease())
				AppManager.Instance.WindowView2D.SendKey(Window2DView.PreviewKey.View2DIncrease);
		}
		/// <summary>
		/// Method 2D View Decrease
		/// </summary>
		public void View2DDecrease()
		{
			if (CanView2DDecrease())
				AppManager.Instance.WindowView2D.SendKey(Window2DView.PreviewKey.View2DDecrease);
		}
		/// <summary>
		/// Method 2D View Fit
		/// </summary>
		public void View2DFit()
		{
			if (CanView2DFit())
                AppManager.Instance.WindowView2D.SendKey(Window2DView.PreviewKey.View2DFit);
		}
		/// <summary>
		/// Method 2D View Pan
		/// </summary>
		public void View2DPan()
		{
			if (CanView2DPan())
                AppManager.Instance.WindowView2D.SendKey(Window2DView.PreviewKey.View2DPan);
		}
		/// <summary>
		/// Method 2D View Zoom
		/// </summary>
		public void View2DZoom()
		{
			if (CanView2DZoom())
                AppManager.Instance.WindowView2D.SendKey(Window2DView.PreviewKey.View2DZoom);
		}
		/// <summary>
		/// Rotate 45° to the right the overlay
		/// </summary>
		public void View2DOverlayRotateRight() 
		{
			if (CanView2DOverlayRotateRight())
                AppManager.Instance.WindowView2D.SendKey(Window2DView.PreviewKey.View2DOverlayRotateRight);
		}
		/// <summary>
		/// Rotate 45° to the left the overlay
		/// </summary>
		public void View2DOverlayRotateLeft() 
		{
			if (CanView2DOverlayRotateLeft())
                AppManager.Instance.WindowView2D.SendKey(Window2DView.PreviewKey.View2DOverlayRotateLeft);
		}
        /// <summary>
        /// Method 2D View Attachment Point
        /// </summary>
        public void View2DAttachmentPoint()
        {
            if (CanView2DAttachmentPoint())
                AppManager.Instance.WindowView2D.SendKey(Window2DView.PreviewKey.View2DAttachmentPoint);
        }
		#endregion 2DView		
		#endregion Navigation
        #endregion Actions


        #region CanActions
        /// <summary>
        /// Returns True if SendShortcutUp can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanSendShortcutUp()
        {
            // Always true, so key-up forwarding is limited only by whether the method name parses.
            return true;
        }

        /// <summary>
        /// Returns True if Send2DShortcutUp can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanSend2DShortcutUp()
        {
            return true;
        }

        #region Edit
        /// <summary>
        /// Returns True if Undo can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanUndo()
        {
            // The && operator short-circuits left to right. The engine's CanUndo runs only when a
            // document is open and no modal is showing.
            return AppManager.Instance.HasDocumentOpen
                && !AppManager.Instance.HasModalOpen()
                && Renderer.Engine.Instance.WUndoRedo.CanUndo();
        }
        /// <summary>
        /// Returns True if Redo can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanRedo()
        {
            return AppManager.Instance.HasDocumentOpen
                && !AppManager.Instance.HasModalOpen()
                && Renderer.Engine.Instance.WUndoRedo.CanRedo();
        }
        /// <summary>
        /// Returns True if Cut can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanCut()
        {
            // These three conditions match Undo's. Only the last one is specific to Cut.
            return AppManager.Instance.HasDocumentOpen
                && !AppManager.Instance.HasModalOpen()
                && Renderer.Engine.Instance.WDocument.GetEditMenuItemState(Renderer.Document.WEEditMenuItem.eEditCut);
        }
        /// <summary>
        /// Returns True if Copy can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanCopy()
        {
            return AppManager.Instance.HasDocumentOpen 
                && !AppManager.Instance.HasModalOpen()
                && Renderer.Engine.Instance.WDocument.GetEditMenuItemState(Renderer.Document.WEEditMenuItem.eEditCopy);
        }
        /// <summary>
        /// Returns True if Paste can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanPaste()
        {
            return AppManager.Instance.HasDocumentOpen 
                && !AppManager.Instance.HasModalOpen()
                && Renderer.Engine.Instance.WDocument.GetEditMenuItemState(Renderer.Document.WEEditMenuItem.eEditPaste);
        }
        /// <summary>
        /// Returns True if Delete can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanDelete()
        {
            return AppManager.Instance.HasDocumentOpen
                && !AppManager.Instance.HasModalOpen()
                && Renderer.Engine.Instance.WDocument.GetEditMenuItemState(Renderer.Document.WEEditMenuItem.eEditDelete);
        }
        /// <summary>
        /// Returns True if Rename can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanRename()
        {
            // Rename has no engine-side state check. Any open document without a modal allows it.
            return AppManager.Instance.HasDocumentOpen 
                && !AppManager.Instance.HasModalOpen();
        }
        #endregion Edit
        #region File
        /// <summary>
        /// Returns True if Save can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanSave()
        {
            // Save does not check for modals, so the shortcut can fire while a modal dialog is
            // showing.
            return AppManager.Instance.HasDocumentOpen;
        }
        /// <summary>
        /// Returns True if Close can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanClose()
        {
            return AppManager.Instance.HasDocumentOpen;
        }
        /// <summary>
        /// Returns True if Quit can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanQuit()
        {            
            return true;
        }
        /// <summary>
        /// Returns True if Open can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanOpen()
        {
            return true;
        }
        #endregion File
        #region "Inspector"
        /// <summary>
        /// Returns True if Shaders can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanShaders()
        {
            return AppManager.Instance.HasDocumentOpen && !AppManager.Instance.HasModalOpen();
        }
        /// <summary>
        /// Returns True if Lights can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanLights()
        {
            return AppManager.Instance.HasDocumentOpen && !AppManager.Instance.HasModalOpen();
        }
        /// <summary>
        /// Returns True if Heliodonss can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanHeliodons()
        {
            return AppManager.Instance.HasDocumentOpen && !AppManager.Instance.HasModalOpen();
        }
        /// <summary>
        /// Returns True if Objects can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanObjects()
        {
            return AppManager.Instance.HasDocumentOpen && !AppManager.Instance.HasModalOpen();
        }
        /// <summary>
        /// Returns True if Perspectives can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanPerspectives()
        {
            return AppManager.Instance.HasDocumentOpen && !AppManager.Instance.HasModalOpen();
        }
        /// <summary>
        /// Returns True if Parallele can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanParallele()
        {
            return AppManager.Instance.HasDocumentOpen && !AppManager.Instance.HasModalOpen();
        }
        /// <summary>
        /// Returns True if Panorama can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanPanorama()
        {
            // This check is true only for the studio edition. Non-studio builds never switch to
            // this inspector through the shortcut.
            return AppManager.Instance.HasDocumentOpen && !AppManager.Instance.HasModalOpen() && Renderer.Engine.Instance.IsStudioVersion();
        }
        /// <summary>
        /// Returns True if VRs can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanVRObjects()
        {
            return AppManager.Instance.HasDocumentOpen && !AppManager.Instance.HasModalOpen() && Renderer.Engine.Instance.IsStudioVersion();
        }
        /// <summary>
        /// Returns True if Animation can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanAnimation()
        {
            return AppManager.Instance.HasDocumentOpen && !AppManager.Instance.HasModalOpen() && Renderer.Engine.Instance.IsStudioVersion();
        }
        #endregion
        #region "Tools"
        /// <summary>
        /// Returns True if Help can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanHelp()
        {
            return true;
        }
        /// <summary>
        /// Returns True if 2D View can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanView2D()
        {
            // This method tests HasModalWindowOpen, not HasModalOpen. Which of the two a method
            // uses decides what blocks the shortcut, so keep each one as it is when editing.
            return AppManager.Instance.HasDocumentOpen && !AppManager.Instance.HasModalWindowOpen();
        }
        /// <summary>
        /// Returns True if Properties can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanProperties()
        {
            // Preferences needs no document. Only a modal window blocks it.
            return !AppManager.Instance.HasModalWindowOpen();
        }
        #endregion
        #region Navigation
        #region "Palettes"
        /// <summary>
        /// Returns True if Stores can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanStore()
        {
            // Store and Scene Info use HasModalWindowOpen, while Catalogue, Postcard and Final use
            // HasModalOpen.
            return AppManager.Instance.HasDocumentOpen && !AppManager.Instance.HasModalWindowOpen();
        }
        /// <summary>
        /// Returns True if Catalogues can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanCatalogue()
        {
            return AppManager.Instance.HasDocumentOpen && !AppManager.Instance.HasModalOpen();
        }
        /// <summary>
        /// Returns True if Postcards can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanPostcard()
        {
            return AppManager.Instance.HasDocumentOpen && !AppManager.Instance.HasModalOpen();
        }
        /// <summary>
        /// Returns True if Timelines can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanTimeline()
        {
            // This requires the studio edition and the animation inspector to be current, in
            // addition to an open document with no modal.
            return AppManager.Instance.HasDocumentOpen && !AppManager.Instance.HasModalOpen() && Renderer.Engine.Instance.IsStudioVersion() && VMBase.GetInstance<VMMain>().CurrentInspector == WEInspectorKind.kWEInspectorAnimation; ;
        }
        /// <summary>
        /// Returns True if Scenes can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanSceneInfo()
        {
			return AppManager.Instance.HasDocumentOpen && !AppManager.Instance.HasModalWindowOpen();
		}
		/// <summary>
		/// Returns True if Finals can be performed.
		/// </summary>
		/// <returns></returns>
		public bool CanFinal()
		{
			return AppManager.Instance.HasDocumentOpen && !AppManager.Instance.HasModalOpen();
		}
        /// <summary>
        /// Returns True if Crop can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanCrop()
        {
            // CropEnabled is read from the same VMMain instance that Crop later toggles.
            return AppManager.Instance.HasDocumentOpen && !AppManager.Instance.HasModalOpen() && VMBase.GetInstance<VMMain>().CropEnabled;
        }
		/// <summary>
		/// Returns True if Bottom Panel can be performed.
		/// </summary>
		/// <returns></returns>
		public bool CanBottomPanel()
		{
            // The panel toggles are allowed whenever a document is open, even with a modal
            // showing.
            return AppManager.Instance.HasDocumentOpen; }
		/// <summary>
		/// Returns True if Left Panel can be performed.
		/// </summary>
		/// <returns></returns>
		public bool CanLeftPanel()
		{
            return AppManager.Instance.HasDocumentOpen; }
        #endregion Palettes
        #region "Preview"
        /// <summary>
        /// Returns True if GoToPan can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanGoToPan()
        {
            // Preview checks test only for an open document. Keys reach the preview even while a
            // modal is open.
            return AppManager.Instance.HasDocumentOpen;
        }
        /// <summary>
        /// Returns True if IncreaseSize can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanIncreaseSize()
        {
            return AppManager.Instance.HasDocumentOpen;
        }
        /// <summary>
        /// Returns True if DecreaseSize can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanDecreaseSize()
        {
            return AppManager.Instance.HasDocumentOpen;
        }
        /// <summary>
        /// Returns True if Fit can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanFit()
        {
            return AppManager.Instance.HasDocumentOpen;
        }
        /// <summary>
        /// Returns True if Pan can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanPan()
        {
            return AppManager.Instance.HasDocumentOpen;
        }
        /// <summary>
        /// Returns True if Zoom can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanZoom()
        {
            return AppManager.Instance.HasDocumentOpen;
        }
        /// <summary>
        /// Returns True if Navigate can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanNavigate()
        {
            return AppManager.Instance.HasDocumentOpen;
        }
        /// <summary>
        /// Returns True if Transparent can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanTransparent()
        {
            return AppManager.Instance.HasDocumentOpen;
        }
        /// <summary>
        /// Returns True Reflection can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanReflection()
        {
            return AppManager.Instance.HasDocumentOpen;
        }
        /// <summary>
        /// Returns True OverlayRotateRight can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanOverlayRotateRight()
        {
            return AppManager.Instance.HasDocumentOpen;
        }
        /// <summary>
        /// Returns True OverlayRotateLeft can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanOverlayRotateLeft()
        {
            return AppManager.Instance.HasDocumentOpen;
        }
        #endregion
        #region "2DView"
        /// <summary>
        /// Returns True if View2DTop can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanView2DTop()
        {
            // The null check keeps the View2D* actions from dereferencing WindowView2D before the
            // 2D window exists. Every 2D check below repeats it.
            return AppManager.Instance.HasDocumentOpen
                && AppManager.Instance.WindowView2D != null;
        }
        /// <summary>
        /// Returns True if View2DFront can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanView2DFront()
        {
            return AppManager.Instance.HasDocumentOpen
                && AppManager.Instance.WindowView2D != null;
        }
        /// <summary>
        /// Returns True if View2DRight can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanView2DRight()
        {
            return AppManager.Instance.HasDocumentOpen
                && AppManager.Instance.WindowView2D != null;
        }
        /// <summary>
        /// Returns True if View2DLeft can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanView2DLeft()
        {
            return AppManager.Instance.HasDocumentOpen
                && AppManager.Instance.WindowView2D != null;
        }
        /// <summary>
        /// Returns True if View2DBack can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanView2DBack()
        {
            return AppManager.Instance.HasDocumentOpen
                && AppManager.Instance.WindowView2D != null;
        }
        /// <summary>
        /// Returns True if View2DIncrease can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanView2DIncrease()
        {
            return AppManager.Instance.HasDocumentOpen
                && AppManager.Instance.WindowView2D != null;
        }
        /// <summary>
        /// Returns True if View2DDecrease can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanView2DDecrease()
        {
            return AppManager.Instance.HasDocumentOpen
                && AppManager.Instance.WindowView2D != null;
        }
        /// <summary>
        /// Returns True if View2DFit can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanView2DFit()
        {
            return AppManager.Instance.HasDocumentOpen
                && AppManager.Instance.WindowView2D != null;
        }
        /// <summary>
        /// Returns True if View2DPan can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanView2DPan()
        {
            return AppManager.Instance.HasDocumentOpen
                && AppManager.Instance.WindowView2D != null;
        }
        /// <summary>
        /// Returns True if View2DZoom can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanView2DZoom()
        {
            return AppManager.Instance.HasDocumentOpen
                && AppManager.Instance.WindowView2D != null;
        }
        /// <summary>
        /// Returns True View2DOverlayRotateRight can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanView2DOverlayRotateRight()
        {
            return AppManager.Instance.HasDocumentOpen
                && AppManager.Instance.WindowView2D != null;
        }
        /// <summary>
        /// Returns True View2DOverlayRotateLeft can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanView2DOverlayRotateLeft()
        {
            return AppManager.Instance.HasDocumentOpen
                && AppManager.Instance.WindowView2D != null;
        }
        /// <summary>
        /// Returns True if View2DAttachmentPoint can be performed.
        /// </summary>
        /// <returns></returns>
        public bool CanView2DAttachmentPoint()
        {
            return AppManager.Instance.HasDocumentOpen
                && AppManager.Instance.WindowView2D != null;
        }
        #endregion 2DView
        #endregion
        #endregion CanActions
        
		#endregion Methods
	}
}
