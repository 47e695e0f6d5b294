/*
 * Code-behind for the batch-task window: it forwards grid selection and the Reset, Delete and
 * RevealInFolder clicks to the VMWindowBatch view model, and records moves or resizes in
 * HasChanged. Setup happens in two stages. The constructor hooks window events, then Loaded
 * registers shortcuts, subscribes to the view model's Refresh event and hooks grid sorting. While
 * a Refresh runs, the _Refresh flag is raised so that selection changes caused by refreshing the
 * view are not sent back to the view model. GetDtGridSizeAndPosition takes a snapshot of each
 * column's display index and width as GridInfo values keyed by header text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using WindowsStyle.Controls;
using AlhenaUINet.Wrapper;
using AlhenaUINet.ViewModel.Windows;
using AlhenaUINet.ViewModel;
using System.ComponentModel;
using Renderer;
using BATCH_BatchWrapper;
using WindowsStyle.Tools;

namespace AlhenaUINet.View.Windows
{
    /// <summary>
    /// Logique d'interaction pour WindowBatch.xaml
    /// </summary>
    public partial class WindowBatch : CustomWindow
    {
        /* ATTRIBUTES */

        private bool _HasChanged;
        /// <summary>
        /// Created in InitShortcut and replaced by ResetShortcut after the current manager stops
        /// listening.
        /// </summary>
        private ShortcutMgr ShortcutMgr;
        /// <summary>
        /// True only while the grid's default collection view is refreshing;
        /// DTGrid_SelectionChanged ignores events raised during that time.
        /// </summary>
        private bool _Refresh;


        /* PROPERTIES */

        public bool HasChanged { get { return this._HasChanged; } set { this._HasChanged = value; } }

        
        /* CONSTRUCTOR */

        public WindowBatch()
        {
            InitializeComponent();

            this.LocationChanged += new EventHandler(WindowBatch_LocationChanged);
            this.SizeChanged += new SizeChangedEventHandler(WindowBatch_SizeChanged);
            this.Loaded += new RoutedEventHandler(WindowBatch_Loaded);
        }
        
        private void WindowBatch_Loaded(object sender, RoutedEventArgs e)
        {
            InitShortcut();

            VMBase.GetInstance<VMWindowBatch>().Refresh += new EventHandler((NewS, NewE) =>
                {
                    _Refresh = true; 
                    CollectionViewSource.GetDefaultView(DTGrid.ItemsSource).Refresh();
                    _Refresh = false; 
                });
            this.DTGrid.Sorting += new DataGridSortingEventHandler(DTGrid_Sorting);
        }
        
        private void WindowBatch_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Any resize or move sets the flag; no code in this class clears it.
            this.HasChanged = true;
        }

        private void WindowBatch_LocationChanged(object sender, EventArgs e)
        {
            this.HasChanged = true;
        }

        /* FUNCTIONS */
        
        protected override void OnClosing(CancelEventArgs e)
        {
            AppManager.Instance.CloseWindow(AppManager.WEWindowType.Batch);
        }

        private void DTGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            VMBase.GetInstance<VMWindowBatch>().Clear();
            this.GetDtGridSizeAndPosition();
        }

        private void DTGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_Refresh)
                return;

            // Only selections that involve WCBatchTaskData rows reach the view model. The test
            // looks at just the first added or removed item, and Cast expects every item in both
            // lists to be a WCBatchTaskData.
            if ((e.AddedItems.Count > 0 && e.AddedItems[0] is WCBatchTaskData) || (e.RemovedItems.Count > 0 && e.RemovedItems[0] is WCBatchTaskData))
            {
                VMBase.GetInstance<VMWindowBatch>().SelectionChanged(new List<WCBatchTaskData>(e.AddedItems.Cast<WCBatchTaskData>()), new List<WCBatchTaskData>(e.RemovedItems.Cast<WCBatchTaskData>()));
                // Marking the event handled stops the routed SelectionChanged event from bubbling
                // past the grid.
                e.Handled = true;
            }
        }

        private void Reset_MouseDown(object sender, MouseButtonEventArgs e)
        {
            VMBase.GetInstance<VMWindowBatch>().Reset.Execute(null);
        }

        private void Delete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            VMBase.GetInstance<VMWindowBatch>().Delete.Execute(null);
        }

        private void RevealInFolder_MouseDown(object sender, MouseButtonEventArgs e)
        {
            VMBase.GetInstance<VMWindowBatch>().RevealInFolder.Execute(null);
        }

        /* INIT */

        private void InitShortcut()
        {
            this.ShortcutMgr = new ShortcutMgr(this, AppManager.Instance.ShortcutsManager);
            this.ShortcutMgr.KeyUp += AppManager.Instance.ShortcutsManager.SendShortcutUp;

            // Every shortcut from ArtlantisShortcutMgr is registered before Listen starts key
            // handling.
            foreach (ArtlantisShortcut shortcut in ArtlantisShortcutMgr.ArtlantisShortcut)
            {
                this.ShortcutMgr.AddShortcut(shortcut);
            }

            this.ShortcutMgr.Listen();
        }

        /* RESET */
        public void ResetShortcut()
        {
            // Stopping the current manager before InitShortcut replaces it keeps two managers from
            // listening at the same time.
            this.ShortcutMgr.UnListen();
            this.InitShortcut();
        }

        public Dictionary<string, GridInfo> GetDtGridSizeAndPosition()
        {
            Dictionary<string, GridInfo> list = new Dictionary<string, GridInfo>();

            for (int i = 0; i < this.DTGrid.Columns.Count; i++)
            {
                // Keys are header text, so two columns with the same header make Dictionary.Add
                // throw ArgumentException, and a null Header throws on ToString.
                string colName = this.DTGrid.Columns[i].Header.ToString();

                // DisplayIndex is the on-screen position after the user reorders columns and can
                // differ from i, the position in Columns. For example, the third column dragged to
                // the front keeps i = 2 but has DisplayIndex 0.
                int pos = this.DTGrid.Columns[i].DisplayIndex;
                double size = this.DTGrid.Columns[i].ActualWidth;
                list.Add(colName, new GridInfo(pos, size));
            }
            return list;
        }
    }

    /// <summary>
    /// Pairs a column's display position with its rendered width in device-independent units.
    /// </summary>
    public class GridInfo
    {
        private int _Index;

        private double _Size;

        public double Size { get { return this._Size; } set { this._Size = value; } }

        public int Index { get { return this._Index; } set { this._Index = value; } }

        public GridInfo(int Index, double Size)
        {
            this.Index = Index;
            this.Size = Size;
        }
    }
}
