/*
 * Shows an exception and its chain of inner exceptions, and lets the user copy a text report of
 * them. Setting BaseException stores the exception and builds one grid per exception in the chain
 * right away, adding each to Root_Part with a margin that grows with its depth. Each grid puts the
 * message, and the stack trace when there is one, beside right-aligned headers. The copy handler
 * walks the same chain to build a tab-indented report for the clipboard, and the mouse-down
 * handler drags the window on a left-button press.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace AlhenaUINet.View.Windows
{
	/// <summary>
	/// Logique d'interaction pour WindowDebug.xaml
	/// </summary>
    public partial class WindowDebug : Window
    {
        /// <summary>
        /// Null until assigned; the copy handler reads it again to walk the chain.
        /// </summary>
        private Exception _BaseException = null;
        public Exception BaseException
        {
            get { return _BaseException; }
            // Each assignment calls CreateExceptionControl with the new value; assigning null adds
            // no controls because the loop stops at once.
            set
            {
                _BaseException = value;
                CreateExceptionControl();
            }
        }

		public WindowDebug()
		{
			this.InitializeComponent();
		}

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void LayoutRoot_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove requires the left button to be down, so other buttons are ignored here.
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        /// <summary>
        /// Follows InnerException links from BaseException, with i as the depth. For a base
        /// exception with one inner exception, two grids are added: the first with margin
        /// (0,0,0,0), the second with (30,10,0,0), so each deeper level is offset 30 right and 10
        /// down.
        /// </summary>
        private void CreateExceptionControl()
        {
            Exception NewE = BaseException;
            int i = 0;

            while(NewE != null)
            {
                Grid ExceptionGrid = CreateGrid(NewE);
                ExceptionGrid.Margin = new Thickness(30 * i, 10 * i, 0, 0);
                Root_Part.Children.Add(ExceptionGrid);
                NewE = NewE.InnerException;
                i++;
            }
        }

        /// <summary>
        /// Columns are 70 px for headers, a 10 px gap, content capped at 300, and a 10 px gap; rows
        /// are message, 10 px gap, stack trace, 10 px gap. A default GridLength is Auto, so column
        /// 2 and rows 0 and 2 size to their content.
        /// </summary>
        private Grid CreateGrid(Exception InException)
        {
            Grid NewGrid = new Grid();
            ColumnDefinition ColDef = new ColumnDefinition();
            ColDef.Width = new GridLength(70);
            ColumnDefinition ColDef2 = new ColumnDefinition();
            ColDef2.Width = new GridLength(10);
            ColumnDefinition ColDef3 = new ColumnDefinition();
            ColDef3.Width = new GridLength();
            ColDef3.MaxWidth = 300;
            ColumnDefinition ColDef4 = new ColumnDefinition();
            ColDef4.Width = new GridLength(10);

            NewGrid.ColumnDefinitions.Add(ColDef);
            NewGrid.ColumnDefinitions.Add(ColDef2);
            NewGrid.ColumnDefinitions.Add(ColDef3);
            NewGrid.ColumnDefinitions.Add(ColDef4);

            RowDefinition RowDef = new RowDefinition();
            RowDef.Height = new GridLength();
            RowDefinition RowDef2 = new RowDefinition();
            RowDef2.Height = new GridLength(10);
            RowDefinition RowDef3 = new RowDefinition();
            RowDef3.Height = new GridLength();
            RowDefinition RowDef4 = new RowDefinition();
            RowDef4.Height = new GridLength(10);

            NewGrid.RowDefinitions.Add(RowDef);
            NewGrid.RowDefinitions.Add(RowDef2);
            NewGrid.RowDefinitions.Add(RowDef3);
            NewGrid.RowDefinitions.Add(RowDef4);

            Label MessageHeader = new Label();
            MessageHeader.Content = "Message :";
            MessageHeader.Margin = new Thickness(0, 3, 0, 0);
            MessageHeader.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            MessageHeader.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right;
            Grid.SetColumn(MessageHeader, 0);
            Grid.SetRow(MessageHeader, 0);
            NewGrid.Children.Add(MessageHeader);

            TextBlock Message = new TextBlock();
            Message.TextAlignment = System.Windows.TextAlignment.Left;
            Message.Foreground = Brushes.White;
            Message.Text = InException.Message;
            Message.TextWrapping = TextWrapping.Wrap;
            Message.MaxWidth = 300;
            Grid.SetColumn(Message, 2);
            Grid.SetRow(Message, 0);
            NewGrid.Children.Add(Message);

            // An exception that was never thrown has no stack trace, so this section is left out
            // and row 2 stays empty.
            if(!string.IsNullOrEmpty(InException.StackTrace))
            {
                Label StackHeader = new Label();
                StackHeader.Content = "Stacktrace :";
                StackHeader.Margin = new Thickness(0, 3, 0, 0);
                StackHeader.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                StackHeader.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right;
                Grid.SetColumn(StackHeader, 0);
                Grid.SetRow(StackHeader, 2);
                NewGrid.Children.Add(StackHeader);

                TextBlock StackTrace = new TextBlock();
                StackTrace.TextAlignment = System.Windows.TextAlignment.Left;
                StackTrace.Foreground = Brushes.White;
                StackTrace.Text = InException.StackTrace;

                // The trace text does not wrap, so long frames scroll sideways inside an expander
                // that starts collapsed and is limited to 300 by 300.
                ScrollViewer Viewer = new ScrollViewer();
                Viewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                Viewer.Content = StackTrace;

                Expander TraceExpander = new Expander();
                TraceExpander.Content = Viewer;
                TraceExpander.MaxWidth = 300;
                TraceExpander.MaxHeight = 300;
                TraceExpander.ExpandDirection = ExpandDirection.Down;
                TraceExpander.IsExpanded = false;
                Grid.SetColumn(TraceExpander, 2);
                Grid.SetRow(TraceExpander, 2);
                NewGrid.Children.Add(TraceExpander);
            }

            return NewGrid;
        }

        /// <summary>
        /// Builds the report from the same chain. For a base message "A" with source "S" and one
        /// inner message "B", the text is "Source : S", then "Message : A", then a tab and "Message
        /// : B", each line ending in CRLF.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Exception NewE = BaseException;
            string Debug = string.Format("Source : {0}\r\n", NewE.Source);
            int i = 0;

            while (NewE != null)
            {
                // Adds one tab per level of depth before the message line.
                for (int j = 0; j < i; j++)
                    Debug += "\t";

                Debug = string.Format("{0}Message : {1}\r\n", Debug, NewE.Message);
                NewE = NewE.InnerException;
                i++;
            }

            // Only the top exception's stack trace is appended, after a blank line; inner traces
            // are not included.
            Debug = string.Format("{0}\r\n\nStackTrace :\r\n{1}", Debug, BaseException.StackTrace);
            Clipboard.SetText(Debug);
        }
	}
}
