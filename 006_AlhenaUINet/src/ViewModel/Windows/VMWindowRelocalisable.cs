/*
 * Drives the window that lists relocatable asset items. The engine document raises
 * OnRefreshRelocation with a list and a flag that allows deletion; the handler either stores the
 * list and preselects its first item, or closes the window once the list becomes empty. The
 * commands pass user actions (delete, folder, replace, continue) to Engine.Instance.WDocument,
 * using either the whole list or SelectedItem. SelectionChanged recounts the selected items.
 * Initialise subscribes to the event and Dispose unsubscribes.
 */
using System.Collections;
using System.Windows.Input;
using AlhenaUINet.Wrapper;
using Renderer;
using WindowsStyle.Commands;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.Windows
{
	public class VMWindowRelocalisable : VMBase
	{
		public bool IsOnlyOneSelected
		{
			get
			{
				return _IsOnlyOneSelected;
			}
			set
			{
				_IsOnlyOneSelected = value;
				OnPropertyChanged("IsOnlyOneSelected");
			}
		}

		public RelocalisableItem SelectedItem
		{
			get
			{
				return _SelectedItem;
			}
			set
			{
				_SelectedItem = value;
				OnPropertyChanged("SelectedItem");
			}
		}

		public bool CanUseDeleteButton
		{
			get
			{
				return _CanUseDeleteButton;
			}
			set
			{
				_CanUseDeleteButton = value;
				OnPropertyChanged("CanUseDeleteButton");
			}
		}

		public ArrayList RelocalisationList
		{
			get
			{
				return _RelocalisationList;
			}
			set
			{
				_RelocalisationList = value;
				OnPropertyChanged("RelocalisationList");
			}
		}

		public ICommand DeleteCmd
		{
			get
			{
				// The whole list is passed; the document decides which items are affected.
				return new RelayCommand(delegate(object x)
				{
					Engine.Instance.WDocument.RelocalisationDelete(RelocalisationList);
				});
			}
		}

		public ICommand FolderCmd
		{
			get
			{
				return new RelayCommand(delegate(object x)
				{
					string openFolderDialog = WindowDialogTools.GetOpenFolderDialog();
					// A null or empty path from the folder dialog skips the call.
					if (!string.IsNullOrEmpty(openFolderDialog))
					{
						Engine.Instance.WDocument.RelocalisationFolder(openFolderDialog, RelocalisationList);
					}
				});
			}
		}

		public ICommand ReplaceCmd
		{
			get
			{
				return new RelayCommand(delegate(object x)
				{
					string openFileDialog = WindowDialogTools.GetOpenFileDialog("");
					if (!string.IsNullOrEmpty(openFileDialog))
					{
						// SelectedItem is the first item from the latest refresh, or the last
						// selected item found by SelectionChanged.
						Engine.Instance.WDocument.RelocalisationReplace(openFileDialog, SelectedItem);
					}
				});
			}
		}

		public ICommand ContinueCmd
		{
			get
			{
				return new RelayCommand(delegate(object x)
				{
					// The document continues before the window closes.
					Engine.Instance.WDocument.RelocalisationContinue();
					Close();
				});
			}
		}

		public ICommand SelectionChanged
		{
			get
			{
				return new RelayCommand(delegate(object x)
				{
					// With items 2 and 4 selected, num ends at 2, IsOnlyOneSelected becomes false
					// and _SelectedItem is item 4. The field is written directly, so no
					// SelectedItem change notification is raised.
					int num = 0;
					if (RelocalisationList != null)
					{
						foreach (object obj in RelocalisationList)
						{
							RelocalisableItem relocalisableItem = obj as RelocalisableItem;
							if (relocalisableItem != null && relocalisableItem.IsSelected)
							{
								num++;
								_SelectedItem = relocalisableItem;
							}
						}
						// This runs only for a non-null list; otherwise IsOnlyOneSelected keeps
						// its old value.
						IsOnlyOneSelected = (num == 1);
					}
				});
			}
		}

		public ICommand HelpCmd
		{
			get
			{
				return new RelayCommand(delegate(object x)
				{
					AppManager.Instance.LaunchHelp(WHelpType.WHELPTYPE_Assets_Relocate);
				});
			}
		}

		public override void Initialise()
		{
			base.Initialise();
			Engine.Instance.WDocument.OnRefreshRelocation += WDocument_OnRefreshRelocation;
		}

		public override void Dispose()
		{
			base.Dispose();
			Engine.Instance.WDocument.OnRefreshRelocation -= WDocument_OnRefreshRelocation;
		}

		private void WDocument_OnRefreshRelocation(ArrayList RelocalisableList, bool CanUseDeleteButton)
		{
			// An empty list closes the window only if a list was shown before; if none was,
			// nothing happens.
			if (RelocalisableList.Count == 0)
			{
				if (RelocalisationList != null)
				{
					RelocalisationList = null;
					Close();
					return;
				}
			}
			else
			{
				IsOnlyOneSelected = true;
				// Item 0 must be a RelocalisableItem, or the cast throws. Marking it selected
				// keeps the view consistent with IsOnlyOneSelected.
				SelectedItem = (RelocalisableItem)RelocalisableList[0];
				((RelocalisableItem)RelocalisableList[0]).IsSelected = true;
				// The list is assigned after the selection is set, so bindings that refresh on the
				// list see the first item already selected.
				RelocalisationList = RelocalisableList;
				this.CanUseDeleteButton = CanUseDeleteButton;
			}
		}

		private void Close()
		{
			AppManager.Instance.CloseWindow(AppManager.WEWindowType.Relocalisation);
		}

		private RelocalisableItem _SelectedItem;

		private ArrayList _RelocalisationList;

		private bool _CanUseDeleteButton;

		private bool _IsOnlyOneSelected;
	}
}
