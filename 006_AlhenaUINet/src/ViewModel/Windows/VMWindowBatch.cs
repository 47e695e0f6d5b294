/*
 * View model for a batch render window that mirrors the task list held by the WCBatchTaskMgr
 * singleton and sends user edits back to it. Initialise subscribes to the manager's UI events,
 * which rebuild, append to or patch Source and the private selection list. It then asks the
 * manager to Refresh and fills the view-type choices. Selection changes and manager notifications
 * end in RecalculateValues, which merges the selected tasks' output name, folder, extension and
 * naming rule into single bindable values. _UpdateInProgress is raised while those merged values
 * are written, so the DocumentName, ExtensionIndex and NamingRuleIndex setters do not pass them
 * back to the manager as user edits.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Input;
using Renderer;
using BATCH_BatchWrapper;
using RenderProgress = BATCH_BatchWrapper.RenderProgress;
using WindowsStyle.Commands;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.Windows
{
	public class VMWindowBatch : VMBase
	{
		/// <summary>
		/// Raised only by RefreshBatchTask, when the manager reports kOutputPathChanged for a task
		/// found in Source.
		/// </summary>
		public event EventHandler Refresh;

		/// <summary>
		/// RecalculateValues sets this true when at least one task is selected and false when none
		/// are.
		/// </summary>
		public bool RecalculateEnabled
		{
			get
			{
				return this._RecalculateEnabled;
			}
			set
			{
				this._RecalculateEnabled = value;
				base.OnPropertyChanged("RecalculateEnabled");
			}
		}

		public int Progress
		{
			get
			{
				return this._Progress;
			}
			set
			{
				this._Progress = value;
				base.OnPropertyChanged("Progress");
			}
		}

		/// <summary>
		/// Filled from the manager's UISendContainsString event.
		/// </summary>
		public string BatchFileContainsValue
		{
			get
			{
				return this._BatchFileContainsValue;
			}
			set
			{
				this._BatchFileContainsValue = value;
				base.OnPropertyChanged("BatchFileContainsValue");
			}
		}

		/// <summary>
		/// Null when nothing is selected or the selection mixes view types; the ExtensionIndex
		/// setter indexes into this list.
		/// </summary>
		public List<string> ExtensionSource
		{
			get
			{
				return this._ExtensionSource;
			}
			set
			{
				this._ExtensionSource = value;
				base.OnPropertyChanged("ExtensionSource");
			}
		}

		public bool ExtensionEnabled
		{
			get
			{
				return this._ExtensionEnabled;
			}
			set
			{
				this._ExtensionEnabled = value;
				base.OnPropertyChanged("ExtensionEnabled");
			}
		}

		/// <summary>
		/// Holds "..." when the selected tasks have different output paths or when none are
		/// selected.
		/// </summary>
		public string FolderPath
		{
			get
			{
				return this._FolderPath;
			}
			set
			{
				this._FolderPath = value;
				base.OnPropertyChanged("FolderPath");
			}
		}

		public bool IsMultiSelected
		{
			get
			{
				return this._IsMultiSelected;
			}
			set
			{
				this._IsMultiSelected = value;
				base.OnPropertyChanged("IsMultiSelected");
			}
		}

		/// <summary>
		/// Row numbers 1 to Source.Count built by CalculIndex, e.g. three tasks give [1, 2, 3].
		/// </summary>
		public List<int> IndexSource
		{
			get
			{
				return this._IndexSource;
			}
			set
			{
				this._IndexSource = value;
				base.OnPropertyChanged("IndexSource");
			}
		}

		public bool IsHomogeneType
		{
			get
			{
				return this._IsHomogeneType;
			}
			set
			{
				this._IsHomogeneType = value;
				base.OnPropertyChanged("IsHomogeneType");
			}
		}

		public ObservableCollection<WCBatchTaskData> Source
		{
			get
			{
				return this._Source;
			}
			set
			{
				this._Source = value;
				base.OnPropertyChanged("Source");
			}
		}

		/// <summary>
		/// Initialise sets this false at its start, and InitEngine sets it true at its end.
		/// </summary>
		public bool IsInArtlantis
		{
			get
			{
				return this._IsInArtlantis;
			}
			set
			{
				this._IsInArtlantis = value;
				base.OnPropertyChanged("IsInArtlantis");
			}
		}

		/// <summary>
		/// AddViews compares this against the localized labels to choose the view type.
		/// </summary>
		public string ViewTypeValue
		{
			get
			{
				return this._ViewTypeValue;
			}
			set
			{
				this._ViewTypeValue = value;
				base.OnPropertyChanged("ViewTypeValue");
			}
		}

		public List<string> NamingRuleSource
		{
			get
			{
				return this._NamingRuleSource;
			}
			set
			{
				this._NamingRuleSource = value;
				base.OnPropertyChanged("NamingRuleSource");
			}
		}

		public ObservableCollection<string> ViewTypeSource
		{
			get
			{
				return this._ViewTypeSource;
			}
			set
			{
				this._ViewTypeSource = value;
				base.OnPropertyChanged("ViewTypeSource");
			}
		}

		public string DocumentName
		{
			get
			{
				return this._DocumentName;
			}
			set
			{
				this._DocumentName = value;
				base.OnPropertyChanged("DocumentName");
				// Values written by RecalculateValues, including the "..." placeholder, arrive
				// with the flag raised and are not forwarded as a new output name.
				if (!this._UpdateInProgress)
				{
					WCBatchTaskMgr.Instance.ChangeOutputName(value);
				}
			}
		}

		public int ExtensionIndex
		{
			get
			{
				return this._ExtensionIndex;
			}
			set
			{
				this._ExtensionIndex = value;
				base.OnPropertyChanged("ExtensionIndex");
				// With the flag raised, the -1 that RecalculateValues writes never reaches the
				// ExtensionSource lookup below.
				if (!this._UpdateInProgress)
				{
					WCBatchTaskMgr.Instance.ChangeOutputExtension(this.ExtensionSource[value]);
				}
			}
		}

		public int NamingRuleIndex
		{
			get
			{
				return this._NamingRuleIndex;
			}
			set
			{
				this._NamingRuleIndex = value;
				base.OnPropertyChanged("NamingRuleIndex");
				if (!this._UpdateInProgress)
				{
					// The index is cast straight to WEBatchTaskNamingRules, so a row's position in
					// NamingRuleSource is used as the enum value.
					WCBatchTaskMgr.Instance.ChangeNamingRules((WCBatchTaskData.WEBatchTaskNamingRules)value);
				}
			}
		}

		/// <summary>
		/// Initialise sets this true; RecalculateValues then sets it according to whether any task
		/// is selected.
		/// </summary>
		public bool IsEmptyEnabled
		{
			get
			{
				return this._IsEmptyEnabled;
			}
			set
			{
				this._IsEmptyEnabled = value;
				base.OnPropertyChanged("IsEmptyEnabled");
			}
		}

		public string InfoLine
		{
			get
			{
				return this._InfoLine;
			}
			set
			{
				this._InfoLine = value;
				base.OnPropertyChanged("InfoLine");
			}
		}

		/// <summary>
		/// Each read of these command properties builds a new RelayCommand; the command parameter
		/// is ignored here.
		/// </summary>
		public ICommand Reset
		{
			get
			{
				return new RelayCommand(delegate(object x)
				{
					WCBatchTaskMgr.Instance.Reset();
				});
			}
		}

		public ICommand Browse
		{
			get
			{
				return new RelayCommand(delegate(object x)
				{
					// The folder dialog opens at the first selected task's output path; an empty
					// result, as from a cancelled dialog, changes nothing.
					if (this._SelectedItems.Count > 0)
					{
						WCBatchTaskData firstItem = this._SelectedItems[0];
						if (firstItem != null)
						{
							string folder = WindowDialogTools.GetOpenFolderDialog(this._SelectedItems[0].mOutputPath);
							if (!string.IsNullOrEmpty(folder))
							{
								WCBatchTaskMgr.Instance.ChangeOutputPath(folder);
							}
						}
					}
				});
			}
		}

		public ICommand Delete
		{
			get
			{
				return new RelayCommand(delegate(object x)
				{
					WCBatchTaskMgr.Instance.Delete();
				});
			}
		}

		public ICommand RevealInFolder
		{
			get
			{
				return new RelayCommand(delegate(object x)
				{
					// Opens one Explorer window per selected task, selecting the document when the
					// file exists and otherwise opening its folder.
					foreach (WCBatchTaskData item in this._SelectedItems)
					{
						if (File.Exists(item.mDocumentFull))
						{
							Process.Start("explorer.exe", string.Format("/select, \"{0}\"", item.mDocumentFull));
						}
						else
						{
							Process.Start("explorer.exe", string.Format("\"{0}\"", item.mDocumentPath));
						}
					}
				});
			}
		}

		public ICommand AddViews
		{
			get
			{
				return new RelayCommand(delegate(object x)
				{
					// Maps the localized label in ViewTypeValue back to a view type; if no label
					// matches, nothing is added.
					if (this.ViewPoint.Equals(this.ViewTypeValue))
					{
						WCBatchTaskMgr.Instance.AddAllViews(WCBatchTaskData.WETypeView.ePerspective);
						return;
					}
					if (this.Parallel.Equals(this.ViewTypeValue))
					{
						WCBatchTaskMgr.Instance.AddAllViews(WCBatchTaskData.WETypeView.eParallel);
						return;
					}
					if (this.Panorama.Equals(this.ViewTypeValue))
					{
						WCBatchTaskMgr.Instance.AddAllViews(WCBatchTaskData.WETypeView.ePanoramaV2);
						return;
					}
					if (this.Animation.Equals(this.ViewTypeValue))
					{
						WCBatchTaskMgr.Instance.AddAllViews(WCBatchTaskData.WETypeView.eAnimation);
						return;
					}
					if (this.VRObject.Equals(this.ViewTypeValue))
					{
						WCBatchTaskMgr.Instance.AddAllViews(WCBatchTaskData.WETypeView.eViewObject);
					}
				});
			}
		}

		public ICommand RevealInFolderCmd
		{
			get
			{
				return new RelayCommand(delegate(object x)
				{
					// Tries in order: select the existing output file, open the .html output's
					// companion path, open the output folder, then fall back to the Pictures
					// folder; any exception is swallowed.
					try
					{
						WCBatchTaskData item = x as WCBatchTaskData;
						if (item != null)
						{
							if (File.Exists(item.mOutputFileLocation))
							{
								Process.Start("explorer.exe", string.Format("/select, \"{0}\"", item.mOutputFileLocation));
							}
							else if (Path.GetExtension(item.mOutputFileLocation).ToLower().Equals(".html"))
							{
								// Strips the five characters of ".html", e.g. "C:\out\tour.html"
								// opens "C:\out\tour".
								Process.Start("explorer.exe", string.Format("\"{0}\"", item.mOutputFileLocation.Substring(0, item.mOutputFileLocation.Length - 5)));
							}
							else if (Directory.Exists(item.mOutputPath))
							{
								Process.Start("explorer.exe", string.Format("\"{0}\"", item.mOutputPath));
							}
							else
							{
								Process.Start("explorer.exe", string.Format("\"{0}\"", Environment.GetFolderPath(Environment.SpecialFolder.MyPictures)));
							}
						}
					}
					catch
					{
					}
				});
			}
		}

		public ICommand SelectAll
		{
			get
			{
				return new RelayCommand(delegate(object x)
				{
					// The parameter must be a boxed bool, or the cast throws; tasks in the
					// kRunning state keep their checked flag.
					bool isChecked = (bool)x;
					foreach (WCBatchTaskData item in this._Source)
					{
						if (item.mState != WCBatchTaskData.WEBatchTaskState.kRunning)
						{
							item.mChecked = isChecked;
						}
					}
				});
			}
		}

		/// <summary>
		/// Subscriptions are made before the manager's Refresh call, so any events that call raises
		/// reach this view model; InitEngine runs last.
		/// </summary>
		public override void Initialise()
		{
			base.Initialise();
			this.IsInArtlantis = false;
			this._SelectedItems = new List<WCBatchTaskData>();
			this.NamingRuleSource = new List<string>();
			this.NamingRuleSource.Add(Engine.Instance.GetPlatformString("str_ABRLabel_Indexed"));
			this.NamingRuleSource.Add(Engine.Instance.GetPlatformString("str_ABRLabel_Replace"));
			this.IsEmptyEnabled = true;
			// On reset both collections are replaced rather than cleared, and the Source setter
			// raises its change notification.
			WCBatchTaskMgr.Instance.UIResetBatchTaskData += delegate()
			{
				this.Source = new ObservableCollection<WCBatchTaskData>();
				this._SelectedItems = new List<WCBatchTaskData>();
			};
			// Appends without recalculating, so a burst of additions triggers one RecalculateAll
			// at UIEndBatchTaskData; tasks flagged mSelected join the selection.
			WCBatchTaskMgr.Instance.UIAddBatchTaskData += delegate(WCBatchTaskData WCData)
			{
				this.Source.Add(WCData);
				if (WCData.mSelected)
				{
					this._SelectedItems.Add(WCData);
				}
			};
			WCBatchTaskMgr.Instance.UIEndBatchTaskData += delegate()
			{
				this.RecalculateAll();
				this.OnPropertyChanged("Source");
			};
			WCBatchTaskMgr.Instance.UISendContainsString += delegate(string ContainsString)
			{
				this.BatchFileContainsValue = ContainsString;
			};
			WCBatchTaskMgr.Instance.UISendProgression += delegate(RenderProgress inProgressInfos)
			{
				this.Progress = (int)inProgressInfos.mRenderPercentage;
			};
			WCBatchTaskMgr.Instance.UIRefreshBatchTaskData += delegate(WCBatchTaskMgr.WEBatchManagerMsg inMsg, WCBatchTaskData WCData)
			{
				this.RefreshBatchTask(inMsg, WCData);
			};
			WCBatchTaskMgr.Instance.Refresh();
			bool isStudioVersion = Engine.Instance.IsStudioVersion();
			this.InitEngine(isStudioVersion);
		}

		/// <summary>
		/// Applies one manager message with _UpdateInProgress raised. kNewElement appends the task.
		/// Other messages find the task by mID: deletion removes it from Source and the selection,
		/// and any other message updates it in place. An unknown mID changes nothing.
		/// </summary>
		private void RefreshBatchTask(WCBatchTaskMgr.WEBatchManagerMsg inMsg, WCBatchTaskData WCData)
		{
			this._UpdateInProgress = true;
			if (this.Source == null)
			{
				this.Source = new ObservableCollection<WCBatchTaskData>();
			}
			if (inMsg == WCBatchTaskMgr.WEBatchManagerMsg.kNewElement)
			{
				this.Source.Add(WCData);
				this.RecalculateAll();
				this.OnPropertyChanged("Source");
			}
			else
			{
				for (int i = 0; i < this.Source.Count; i++)
				{
					if (this.Source[i].mID == WCData.mID)
					{
						if (inMsg == WCBatchTaskMgr.WEBatchManagerMsg.kElementDeleted)
						{
							this.Source.RemoveAt(i);
							// Drops the deleted task from the selection by matching mID.
							for (int j = 0; j < this._SelectedItems.Count; j++)
							{
								int id = this._SelectedItems[j].mID;
								if (id.Equals(WCData.mID))
								{
									this._SelectedItems.RemoveAt(j);
								}
							}
							this.RecalculateAll();
							this.OnPropertyChanged("Source");
							break;
						}
						// Updates both the Source entry and every selection entry with the same
						// mID.
						this.Source[i].Update(WCData);
						for (int j = 0; j < this._SelectedItems.Count; j++)
						{
							if (this._SelectedItems[j].mID.Equals(WCData.mID))
							{
								this._SelectedItems[j].Update(WCData);
							}
						}
						if (inMsg == WCBatchTaskMgr.WEBatchManagerMsg.kOutputPathChanged && this.Refresh != null)
						{
							this.Refresh(this, new EventArgs());
						}
						this.RecalculateValues();
						this.OnPropertyChanged("Source");
						break;
					}
				}
			}
			// RecalculateValues also clears the flag at its own end, so the flag is already down
			// once that call returns.
			this._UpdateInProgress = false;
		}

		/// <summary>
		/// Loads the localized view-type labels; Perspectives and Parallel views are always
		/// offered, while Studio adds Panoramas, VR objects and Animations in that order.
		/// Perspectives is the default.
		/// </summary>
		public void InitEngine(bool IsStudio)
		{
			this.ViewPoint = Engine.Instance.GetPlatformString("str_WindowTitle_Perspectives");
			this.Parallel = Engine.Instance.GetPlatformString("str_WindowTitle_ParallelViews");
			this.Panorama = Engine.Instance.GetPlatformString("str_WindowTitle_Panoramas");
			this.Animation = Engine.Instance.GetPlatformString("str_WindowTitle_Animations");
			this.VRObject = Engine.Instance.GetPlatformString("str_WindowTitle_VRObjects");
			this.ViewTypeSource = new ObservableCollection<string>();
			this.ViewTypeSource.Add(this.ViewPoint);
			this.ViewTypeSource.Add(this.Parallel);
			if (IsStudio)
			{
				this.ViewTypeSource.Add(this.Panorama);
				this.ViewTypeSource.Add(this.VRObject);
				this.ViewTypeSource.Add(this.Animation);
			}
			this.ViewTypeValue = this.ViewPoint;
			this.IsInArtlantis = true;
		}

		public void AddTask(IntPtr ViewData, string Path, int DesiredRenderer)
		{
			// The extension is passed without its dot, e.g. "C:\scenes\house.abc" gives "abc";
			// Path must have an extension, since Substring(1) throws on an empty one.
			WCBatchTaskMgr.Instance.AddTask(ViewData, Path, System.IO.Path.GetExtension(Path).Substring(1), DesiredRenderer);
		}

		/// <summary>
		/// Presence is checked by mID, so an ID already selected is not added twice. The flag
		/// records whether anything changed, so RecalculateValues runs only then.
		/// </summary>
		public void SelectionChanged(List<WCBatchTaskData> AddedItems, List<WCBatchTaskData> RemovedItems)
		{
			bool flag = false;
			foreach (WCBatchTaskData item in RemovedItems)
			{
				bool flag2 = false;
				for (int i = 0; i < this._SelectedItems.Count; i++)
				{
					int id = this._SelectedItems[i].mID;
					if (id.Equals(item.mID))
					{
						flag2 = true;
					}
				}
				if (flag2)
				{
					flag = true;
					this._SelectedItems.Remove(item);
				}
			}
			foreach (WCBatchTaskData item2 in AddedItems)
			{
				bool flag2 = false;
				for (int i = 0; i < this._SelectedItems.Count; i++)
				{
					if (this._SelectedItems[i].mID.Equals(item2.mID))
					{
						flag2 = true;
					}
				}
				if (!flag2)
				{
					flag = true;
					this._SelectedItems.Add(item2);
				}
			}
			if (flag)
			{
				this.RecalculateValues();
			}
		}

		/// <summary>
		/// The first selected task seeds each merged value, and any mismatch collapses it: naming
		/// rule to -1, name and path to "...", and extension to empty. For example, names "a" and
		/// "b" give DocumentName "...". The report messages are concatenated into InfoLine.
		/// </summary>
		private void RecalculateValues()
		{
			this._UpdateInProgress = true;
			this.IsHomogeneType = WCBatchTaskMgr.Instance.IsHomogeneousSelection();
			this.IsMultiSelected = (this._SelectedItems.Count > 1);
			if (this._SelectedItems.Count > 0)
			{
				this.RecalculateEnabled = true;
				this.IsEmptyEnabled = true;
				// Header for the first task, e.g. index 3 with message "Done" gives "- 3
				// -\r\nDone"; this header is added even when the message is empty.
				string text = string.Format("- {0} -\r\n{1}", this._SelectedItems[0].mIndex, this._SelectedItems[0].mReportMessage);
				string mOutputExtension = this._SelectedItems[0].mOutputExtension;
				string mOutputName = this._SelectedItems[0].mOutputName;
				string text2 = this._SelectedItems[0].mOutputPath;
				WCBatchTaskData.WETypeView mViewType = this._SelectedItems[0].mViewType;
				int num = (int)this._SelectedItems[0].mNamingRules;
				for (int i = 0; i < this._SelectedItems.Count; i++)
				{
					if (!num.Equals((int)this._SelectedItems[i].mNamingRules))
					{
						num = -1;
					}
					if (!this._SelectedItems[i].mOutputName.Equals(mOutputName))
					{
						mOutputName = "...";
					}
					if (!this._SelectedItems[i].mOutputPath.Equals(text2))
					{
						text2 = "...";
					}
					if (!this._SelectedItems[i].mOutputExtension.Equals(mOutputExtension))
					{
						mOutputExtension = string.Empty;
					}
					// Later tasks are appended after a dashed separator only when their report
					// message is non-empty.
					if (i != 0 && !string.IsNullOrEmpty(this._SelectedItems[i].mReportMessage))
					{
						text = string.Format("{0}\r\n---------------------------------------------------\r\n- {1} -\r\n{2}", new object[]
						{
							text,
							this._SelectedItems[i].mIndex,
							this._SelectedItems[i].mReportMessage
						});
					}
				}
				// Extension choices follow the first task's view type; eNoView disables the
				// extension box. A collapsed empty extension normally yields index -1.
				if (this.IsHomogeneType)
				{
					this.ExtensionEnabled = (mViewType != WCBatchTaskData.WETypeView.eNoView);
					this.ExtensionSource = WCBatchTaskMgr.GetExtensionsForViewType(mViewType);
					this.ExtensionIndex = this.ExtensionSource.IndexOf(mOutputExtension);
				}
				else
				{
					this.ExtensionEnabled = false;
					this.ExtensionSource = null;
					this.ExtensionIndex = -1;
				}
				this.NamingRuleIndex = num;
				this.FolderPath = text2;
				this.DocumentName = mOutputName;
				this.InfoLine = text;
			}
			else
			{
				this.IsEmptyEnabled = false;
				this.RecalculateEnabled = false;
				this.ExtensionEnabled = false;
				this.ExtensionSource = null;
				this.ExtensionIndex = -1;
				this.NamingRuleIndex = -1;
				this.FolderPath = "...";
				this.DocumentName = "...";
				this.InfoLine = "";
			}
			this._UpdateInProgress = false;
		}

		/// <summary>
		/// When nothing is selected, this sets only the first task's mSelected flag; _SelectedItems
		/// itself is not changed here.
		/// </summary>
		private void RecalculateAll()
		{
			this.CalculIndex();
			if (this._SelectedItems.Count == 0 && this.Source.Count != 0)
			{
				this.Source[0].mSelected = true;
			}
			this.RecalculateValues();
		}

		/// <summary>
		/// Rebuilds the row numbers from Source.Count; an empty Source gives an empty list.
		/// </summary>
		private void CalculIndex()
		{
			List<int> list = new List<int>();
			for (int i = 1; i <= this.Source.Count; i++)
			{
				list.Add(i);
			}
			this.IndexSource = list;
		}

		/// <summary>
		/// Clears each task's mSelected flag before emptying the list; the merged values are not
		/// recalculated here.
		/// </summary>
		public void Clear()
		{
			for (int i = 0; i < this._SelectedItems.Count; i++)
			{
				this._SelectedItems[i].mSelected = false;
			}
			this._SelectedItems.Clear();
		}

		/// <summary>
		/// Localized view-type labels set by InitEngine; they fill ViewTypeSource and are matched
		/// in AddViews.
		/// </summary>
		private string ViewPoint;

		private string Parallel;

		private string Panorama;

		private string Animation;

		private string VRObject;

		private ObservableCollection<string> _ViewTypeSource;

		private ObservableCollection<WCBatchTaskData> _Source;

		/// <summary>
		/// Tasks currently selected in the view, matched against manager updates by mID; created in
		/// Initialise and replaced on reset.
		/// </summary>
		private List<WCBatchTaskData> _SelectedItems;

		private List<string> _NamingRuleSource;

		private List<string> _ExtensionSource;

		private List<int> _IndexSource;

		private bool _ExtensionEnabled;

		private string _BatchFileContainsValue;

		private string _ViewTypeValue;

		private bool _IsHomogeneType;

		private bool _IsMultiSelected;

		private bool _IsInArtlantis;

		private string _FolderPath;

		private int _NamingRuleIndex;

		private string _DocumentName;

		private string _InfoLine;

		private int _ExtensionIndex;

		private int _Progress;

		private bool _IsEmptyEnabled;

		private bool _RecalculateEnabled;
	}
}
