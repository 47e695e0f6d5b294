/*
 * Shows a recent-files list as horizontally scrolled pages of five entries each, with one radio
 * button per page in the Button_Part panel acting as page indicator and selector. Messages on the
 * Messager bus rebuild or clear the pages, and AddHistory parks a list in _PendingFiles until
 * OnApplyTemplate has found the scroll viewer and button panel. Mouse wheel, click-drag and the
 * radio buttons all change _CurrentPage and then call GotoPage, which animates the CurrentOffset
 * property. Its change callback moves the scroll viewer to that horizontal offset. The mouse
 * handlers share drag state in fields, and CheckChangePage decides on release or leave whether a
 * drag flips the page.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using WindowsStyle.EventCommunication;
using WindowsStyle.Animations;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Common.ViewModel.Items;
using AlhenaUINet.Wrapper;

namespace AlhenaUINet.Controls
{
    [TemplatePart(Name = "Button_Part", Type = typeof(StackPanel))]
    [TemplatePart(Name = "Content_Part", Type = typeof(ItemsPresenter))]
    [TemplatePart(Name = "Scroll_Part", Type = typeof(ScrollViewer))]
    public class HistoryScroll : ItemsControl
    {
        #region CurrentOffset DependencyProperty

        /// <summary>
        /// Animation target: GotoPage animates this value, and CurrentOffsetChanged copies each new
        /// value to the scroll viewer's horizontal offset.
        /// </summary>
        public static readonly DependencyProperty CurrentOffsetProperty =
            DependencyProperty.Register("CurrentOffset", typeof(double), typeof(ItemsControl)
              , new PropertyMetadata(CurrentOffsetChanged));

        public double CurrentOffset
        {
            get { return (double)GetValue(CurrentOffsetProperty); }
            set { SetValue(CurrentOffsetProperty, value); }
        }

        #endregion

        #region Private Fields

        private ScrollViewer _Scroll_Part = null;
        private StackPanel _Button_Part = null;
        /// <summary>
        /// Time the drag started moving; CheckChangePage divides the drag distance by the time
        /// since then to get a speed.
        /// </summary>
        private DateTime _LastTime = new DateTime();
        /// <summary>
        /// Width of one page in scroll units, recomputed in GotoPage as ScrollableWidth divided by
        /// the page count.
        /// </summary>
        private double _PartLenght = 50;
        /// <summary>
        /// Last non-zero size of the control; new pages are sized from these values so each one
        /// fills the viewport.
        /// </summary>
        private double _InternalWidth = 0;
        private double _InternalHeight = 0;
        /// <summary>
        /// One-based index of the shown page; it equals the position of the checked radio button
        /// plus one.
        /// </summary>
        private int _CurrentPage = 1;
        /// <summary>
        /// List received before the template parts existed, replayed at the end of OnApplyTemplate.
        /// </summary>
        private RecentFilesCollection _PendingFiles = null;

        #endregion

        #region Contructor and Destructor

        static HistoryScroll()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HistoryScroll), new FrameworkPropertyMetadata(typeof(HistoryScroll)));
        }

        public HistoryScroll()
        {
            this.MouseDown += HistoryScroll_MouseDown;
            this.MouseUp += HistoryScroll_MouseUp;

            this.MouseMove += ScrollViewerList_MouseMove;
            this.MouseLeave += ScrollViewerList_MouseLeave;

            // A refresh restarts at the first page and rebuilds from the collection carried in the
            // message; an argument that is not a RecentFilesCollection becomes null, and
            // AddHistory then changes nothing.
            Messager<EActionType>.Subscribe(EActionType.RefreshRecentFilesList, this, (arg) =>
            {
                _CurrentPage = 1;
                AddHistory(arg.Arg as RecentFilesCollection);
            });

            Messager<EActionType>.Subscribe(EActionType.EndOpenDocument, this, (arg) =>
            {
                // _Button_Part is null until OnApplyTemplate finds Button_Part; a list waiting
                // for the template is dropped.
                Items.Clear();
                _PendingFiles = null;
                if (_Button_Part != null)
                    _Button_Part.Children.Clear();
            });

            // After a document closes, the list is reloaded from the configuration and shown from
            // the first page.
            Messager<EActionType>.Subscribe(EActionType.CloseDocument, this, (arg) =>
            {
                _CurrentPage = 1;
                AddHistory(Common.Wrapper.ConfigFileTools.GetRecentFiles());
            });
        }

        /// <summary>
        /// Detaches the four mouse handlers and the three message subscriptions made in the
        /// constructor.
        /// </summary>
        ~HistoryScroll()
        {
            this.MouseDown -= HistoryScroll_MouseDown;
            this.MouseUp -= HistoryScroll_MouseUp;
            this.MouseMove -= ScrollViewerList_MouseMove;
            this.MouseLeave -= ScrollViewerList_MouseLeave;

            Messager<EActionType>.Unsubscribe(EActionType.RefreshRecentFilesList, this);
            Messager<EActionType>.Unsubscribe(EActionType.EndOpenDocument, this);
            Messager<EActionType>.Unsubscribe(EActionType.CloseDocument, this);
        }

        #endregion

        #region Apply/Override Method

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            ScrollViewer scrollViewerListTemplate = GetTemplateChild("Scroll_Part") as ScrollViewer;

            if (scrollViewerListTemplate != null)
            {
                _Scroll_Part = scrollViewerListTemplate;
                // Marking every key press handled keeps the scroll viewer from moving by keyboard,
                // so the offset changes only through this control's paging.
                _Scroll_Part.PreviewKeyDown += (sender, e) =>
                {
                    e.Handled = true;
                };

                _Scroll_Part.ScrollChanged += _Scroll_Part_ScrollChanged;
            }

            StackPanel stackPanelButtonTemmplate = GetTemplateChild("Button_Part") as StackPanel;

            if (stackPanelButtonTemmplate != null)
            {
                _Button_Part = stackPanelButtonTemmplate;
            }

            // Captures the size at template time, so pages built right after, including the
            // pending ones below, get a size before any ScrollChanged arrives.
            _InternalWidth = this.ActualWidth;
            _InternalHeight = this.ActualHeight;

            if (_PendingFiles != null)
            {
                // The field is cleared before the call because AddHistory parks the list again if
                // a part is still missing.
                RecentFilesCollection pending = _PendingFiles;
                _PendingFiles = null;
                AddHistory(pending);
            }
        }

        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);

            // A positive delta moves to the next page and a negative one to the previous, clamped
            // to 1.._NbPages; GotoPage runs even when the page did not change, re-snapping to the
            // current page.
            if (e.Delta > 0 && _CurrentPage < _NbPages)
            {
                _CurrentPage++;
            }
            else if (e.Delta < 0 && _CurrentPage > 1)
            {
                _CurrentPage--;
            }

            GotoPage(false);
        }

        #endregion

        #region Dependency callback function

        public static void CurrentOffsetChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender is HistoryScroll)
            {
                HistoryScroll obj = (HistoryScroll)sender;

                obj._Scroll_Part.ScrollToHorizontalOffset((double)e.NewValue);
            }
        }

        #endregion

        #region Scroll Changed Methods

        private void _Scroll_Part_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Only a change of extent or viewport size triggers re-layout; plain offset changes,
            // including those made by the paging animation, do nothing here.
            if (e.ExtentHeightChange != 0 || e.ExtentWidthChange != 0 || e.ViewportHeightChange != 0 || e.ViewportWidthChange != 0) //if we changed the size of the ScrollViewer
            {
                // A zero-sized layout pass keeps the last real size instead of overwriting it.
                if (this.ActualWidth != 0 || this.ActualHeight != 0)
                {
                    _InternalWidth = this.ActualWidth;
                    _InternalHeight = this.ActualHeight;
                }

                foreach (Control item in Items)
                {
                    item.Width = this.ActualWidth;
                    item.Height = this.ActualHeight;
                }

                // Re-snaps to the current page with the 0.5 s animation from CurrentOffset, since
                // page widths and ScrollableWidth just changed.
                GotoPage(true);
            }
        }

        private void ScrollViewerList_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (this.ActualWidth != 0 || this.ActualHeight != 0)
            {
                _InternalWidth = this.ActualWidth;
                _InternalHeight = this.ActualHeight;
            }

            foreach (Control item in Items)
            {
                item.Width = this.ActualWidth;
                item.Height = this.ActualHeight;
            }

            GotoPage(true);
        }

        #endregion

        #region Mouse Event

        private void HistoryScroll_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Starts a possible drag only on a fresh left press; _First makes the next MouseMove
            // be ignored, and marking the event handled stops it from bubbling further.
            if (e.LeftButton == MouseButtonState.Pressed && e.ChangedButton == MouseButton.Left)
            {
                Point point = e.GetPosition(this);
                _LastPoint = point;
                _TmpPoint = point;
                _First = true;

                _IsLeftPressed = true;

                e.Handled = true;
            }
        }

        private void HistoryScroll_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Release ends the drag; CheckChangePage does nothing unless the pointer actually
            // moved while pressed.
            CheckChangePage(e);
            _IsMoved = false;
            _IsLeftPressed = false;
        }

        private void ScrollViewerList_MouseMove(object sender, MouseEventArgs e)
        {
            Point point = e.GetPosition(this);
            
            // The first move event after a press only clears the flag; dragging starts with the
            // next one.
            if(_First)
            {
                _First = false;
                return;
            }

            if (e.LeftButton == MouseButtonState.Pressed && _IsLeftPressed)
            {
                // The first counted move sets the drag origin and start time used by
                // CheckChangePage; later moves scroll by the pointer's step since the previous
                // move. Example: offset 800, previous X 400, new X 420 gives 800 - (400 - 420) =
                // 820.
                if (!_IsMoved)
                {
                    _LastPoint = point;
                    _LastTime = DateTime.Now;
                }
                else
                {
                    double test = _Scroll_Part.HorizontalOffset - (_TmpPoint.X - point.X);
                    // Results of zero or below are not applied.
                    if (test > 0)
                    {
                        _Scroll_Part.ScrollToHorizontalOffset(test);
                    }
                }

                _TmpPoint = point;
                _IsMoved = true;
            }

            else
            {
                // The button is no longer down, so the drag is ended here and may still flip the
                // page.
                _IsLeftPressed = false;
                CheckChangePage(e);
            }
        }

        private void ScrollViewerList_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the control ends an active drag the same way a release does.
            CheckChangePage(e);
        }

        #endregion

        #region RadioButton Callback

        private void NewRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (sender is UIElement)
            {
                // The checked button's position in the panel gives the page: child 0 is page 1.
                int index = _Button_Part.Children.IndexOf((UIElement)sender);

                _CurrentPage = index + 1;

                GotoPage(false);
            }
        }

        #endregion

        #region Move Method

        /// <summary>
        /// Distance is measured from the point set on the first counted move, and speed in pixels
        /// per second (ms holds seconds). Moving right by more than 300, or right at over 500 per
        /// second, goes to the next page; moving left by more than 300 goes to the previous one.
        /// Example: 150 to the right in 0.2 s is 750 per second, so the page advances; 150 to the
        /// left changes nothing.
        /// </summary>
        private void CheckChangePage(MouseEventArgs e)
        {
            if (_IsMoved)
            {
                DateTime newTime = DateTime.Now;

                double distance = e.GetPosition(this).X - _LastPoint.X;
                double ms = (newTime - _LastTime).TotalSeconds;
                double speed = distance / ms;

                if (distance > 300 || (speed > 500 && distance > 0))
                {
                    if (_CurrentPage < _NbPages)
                        _CurrentPage++;
                }
                else if (distance < -300 && _CurrentPage > 1)
                {
                    _CurrentPage--;
                }

                GotoPage(false);
            }

            _IsMoved = false;
        }

        private void GotoPage(bool IsDirect)
        {
            DoubleRenderAnimation animation = new DoubleRenderAnimation();
            animation.Initialize(this, "CurrentOffset");

            // Example: ScrollableWidth 3000 with 4 pages gives 750.
            _PartLenght = _Scroll_Part.ScrollableWidth / _NbPages;

            // Checking the page's radio button raises NewRadioButton_Checked, which sets the same
            // page and calls GotoPage again; on that inner call the button is already checked, so
            // the nesting stops there.
            if(_CurrentPage > 0 && _Button_Part != null && _Button_Part.Children.Count > 0)
            {
                if(((RadioButton)(_Button_Part.Children[_CurrentPage - 1])).IsChecked != true)
                {
                    ((RadioButton)(_Button_Part.Children[_CurrentPage - 1])).IsChecked = true;
                }
            }

            double newOffset = GetNewHorizontalOffset();

            // IsDirect starts from the CurrentOffset value over 0.5 s, as after rebuilds and
            // resizes; otherwise the animation starts from the viewer's actual offset over 0.3 s,
            // so it continues from where a drag left the view.
            if (IsDirect)
            {
                animation.StartAnimation(TimeSpan.FromSeconds(0.5), CurrentOffset, newOffset);
            }
            else
            {
                animation.StartAnimation(TimeSpan.FromSeconds(0.3), _Scroll_Part.HorizontalOffset, newOffset);
            }
        }

        /// <summary>
        /// Page 1 maps to 500 and the last page to ScrollableWidth minus 500; any other page maps
        /// to the middle of its slice. Example: slice 750, page 2 gives 750 * 2 - 375 = 1125, page
        /// 3 gives 1875. With a single page, page 1 takes the first branch.
        /// </summary>
        private double GetNewHorizontalOffset()
        {
            double offset = 0;

            if (_CurrentPage == 1)
            {
                offset = 500;
            }
            else if (_CurrentPage == _NbPages)
            {
                offset = _Scroll_Part.ScrollableWidth - 500;
            }
            else
            {
                offset = _PartLenght * (_CurrentPage) - _PartLenght / 2;
            }

            return offset;
        }

        #endregion

        #region Page managment

        private void AddHistory(RecentFilesCollection FilesCollection)
        {
            if (FilesCollection != null)
            {
                // Without both template parts the list is parked for OnApplyTemplate; a later call
                // replaces any earlier parked list.
                if (_Button_Part == null || _Scroll_Part == null)
                {
                    _PendingFiles = FilesCollection;
                    return;
                }

                Items.Clear();
                _Button_Part.Children.Clear();

                // Page count is the file count divided by five, rounded up: 12 files give 2, plus
                // 1 for the remainder, so 3 pages, the last holding entries 10 and 11. An empty
                // collection gives no pages and no buttons.
                _NbPages = FilesCollection.Count / 5;

                if (FilesCollection.Count % 5 != 0)
                    _NbPages++;

                for (int pageIndex = 0; pageIndex < _NbPages; pageIndex++)
                {
                    HistoryPage histoireButtonBar = new HistoryPage();

                    for (int buttonIndex = 0; buttonIndex < 5; buttonIndex++)
                    {
                        int global_index = pageIndex * 5 + buttonIndex;

                        if (global_index < FilesCollection.Count)
                        {
                            histoireButtonBar.AddHistory(FilesCollection[global_index]);
                        }
                    }

                    histoireButtonBar.Width = _InternalWidth;
                    histoireButtonBar.Height = _InternalHeight;
                    Items.Add(histoireButtonBar);

                    // One radio button per page, all in one group so checking one unchecks the
                    // rest; the first is checked to match _CurrentPage 1.
                    RadioButton newRadioButton = new RadioButton();
                    newRadioButton.GroupName = "HistoryPageButton";
                    newRadioButton.Width = 20;
                    newRadioButton.Height = 20;
                    newRadioButton.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 84, 84, 84));
                    newRadioButton.Margin = new Thickness(5, 0, 5, 0);

                    if (pageIndex == 0)
                    {
                        newRadioButton.IsChecked = true;
                    }

                    newRadioButton.Checked += new RoutedEventHandler(NewRadioButton_Checked);
                    _Button_Part.Children.Add(newRadioButton);
                }

                // Reached only with the template applied; _Button_Part and _Scroll_Part were
                // checked above.
                GotoPage(true);
            }
        }

        /// <summary>
        /// Drag state shared by the mouse handlers: _IsMoved is set once a counted move happens,
        /// _IsLeftPressed while a press that began here lasts, _LastPoint is the drag origin,
        /// _TmpPoint the previous move position, and _First skips the first move after a press.
        /// </summary>
        private bool _IsMoved = false;
        private bool _IsLeftPressed = false;

        private int _NbPages = 0;
        private Point _LastPoint = new Point(); 
        private Point _TmpPoint = new Point();
        private bool _First = false;
        #endregion
    }
}
