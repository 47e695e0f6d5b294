/*
 * A horizontally scrolling catalogue list that hands its actions to the shared VMCatalog instance.
 * Context-menu and tab clicks run VMCatalog commands, passing the list's selected items or a
 * RecentTabType. When the view model raises SourceUpdated, or the Back and Next buttons or mouse
 * wheel are used, the control scrolls the list's inner ScrollViewer, which CurrentScroll finds.
 * Each item grid registers itself as a drag source on load, and a finished drag packs the selected
 * value into a string DataObject.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WindowsStyle.Controls;
using WindowsStyle.EventCommunication;
using AlhenaUINet.ViewModel;
using AlhenaUINet.Controls;
using Common.ViewModel;
using AlhenaUINet.Wrapper;
using WindowsStyle.Tools;
using System.Collections.Generic;
using System.Windows.Data;

namespace AlhenaUINet.View
{
	public partial class UCCatalog : NotifierControl
	{
		/// <summary>
		/// Shared by every item grid through AddDragItem, so one DragElemCompleted handler serves
		/// all drags.
		/// </summary>
		DragWindowTools _DWindowTools;
		/// <summary>
		/// Constructor
		/// </summary>
		public UCCatalog()
		{
			// Create and initialize the panel.
			this.InitializeComponent();
			_DWindowTools = new DragWindowTools(this);
			_DWindowTools.DragElemCompleted += new EventHandler<DragElemEventArgs>(DragElemCompleted);
			// The catalogue starts once the main window's bottom panel is shown (UCMain).
			Messager<EActionType>.Subscribe(EActionType.StartCatalog, this, arg => Initialise());
		}

		/// <summary>
		/// Removes the StartCatalog subscription only when the garbage collector finalizes this
		/// control.
		/// </summary>
		~UCCatalog()
		{
			Messager<EActionType>.Unsubscribe(EActionType.StartCatalog, this);
		}

		private void UCCatalog_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			ObjectDataProvider temp = e.NewValue as ObjectDataProvider;
			// Only an ObjectDataProvider whose Data is a VMCatalog gets hooked up; any other data
			// context is ignored.
			if (temp != null && temp.Data != null && temp.Data is VMCatalog)
			{
				((VMCatalog)temp.Data).SourceUpdated += UCCatalog_SourceUpdated;
			}
		}

		private void UCCatalog_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Shown again (true): the view model reloads the recent items or the chosen media.
			VMBase.GetInstance<VMCatalog>().Reselect.Execute(e.NewValue);
		}

		void UCCatalog_SourceUpdated(object sender, EventArgs e)
		{
			// Each source reload brings the list back to its first items at the left edge.
			var scroll = CurrentScroll;
			if (scroll != null)
			{
				scroll.ScrollToLeftEnd();
			}
		}

		private void DragElemCompleted(object sender, DragElemEventArgs e)
		{
			// With nothing selected, DataToSend and Effect are left as they were.
			if (List.SelectedValue != null)
			{
				string path = List.SelectedValue.ToString();
				e.DataToSend = new DataObject(typeof(string), path);
				e.Effect = DragDropEffects.Move;
			}
		}

		void DragCompleted(object sender, DragPointEventArgs e)
		{
			string obj = List.SelectedValue.ToString();

			DataObject data = new DataObject(typeof(string), obj);

			DragDrop.DoDragDrop(this, data, DragDropEffects.Move);
		}

		public ScrollViewer CurrentScroll
		{
			get
			{
				try
				{
					if (List.Items.Count == 0) //if hidden : not yet loaded
						return null;
					// The first ScrollViewer found below the list is the one that pages it; any
					// exception in the lookup falls through to the null return, and every caller
					// skips scrolling on null.
					return List.FindInVisualTreeDown<ScrollViewer>();
				}
				catch
				{ }
				return null;
			}
		}

		private void BtnBack_Click(object sender, RoutedEventArgs e)
		{
			var scroll = CurrentScroll;
			if (scroll != null)
			{
				scroll.PageLeft();
			}
		}

		private void BtnNext_Click(object sender, RoutedEventArgs e)
		{
			var scroll = CurrentScroll;
			if (scroll != null)
			{
				scroll.PageRight();
			}
		}

		private void List_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			var scroll = CurrentScroll;
			if (scroll != null)
			{
				// Positive delta moves 5 units left and any other delta 5 right, so an offset of
				// 100 becomes 95 or 105 per wheel notch.
				if (e.Delta > 0)
				{
					scroll.ScrollToHorizontalOffset(scroll.HorizontalOffset - 5);
				}
				else
				{
					scroll.ScrollToHorizontalOffset(scroll.HorizontalOffset + 5);
				}
			}
		}

		#region Drag And Drop
		private void Grid_Loaded(object sender, RoutedEventArgs e)
		{
			Grid g = sender as Grid;
			if (g != null)
			{
				// Each item grid becomes a drag source as soon as it loads.
				_DWindowTools.AddDragItem(g);
			}
		}
		#endregion

		#region Recent Selection menu events

		private void AddToSelection_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// Each selection menu handler passes the list's current SelectedItems collection to
			// the matching VMCatalog command.
			VMBase.GetInstance<VMCatalog>().AddToSelection.Execute(List.SelectedItems);
		}

		private void NewSelection_MouseDown(object sender, MouseButtonEventArgs e)
		{
			VMBase.GetInstance<VMCatalog>().NewSelection.Execute(List.SelectedItems);
		}

		private void DeleteFromSelection_MouseDown(object sender, MouseButtonEventArgs e)
		{
			VMBase.GetInstance<VMCatalog>().DeleteFromSelection.Execute(List.SelectedItems);
		}

		private void RevealInFolder_MouseDown(object sender, MouseButtonEventArgs e)
		{
			VMBase.GetInstance<VMCatalog>().RevealInFolder.Execute(List.SelectedItems);
		}

		private void ContextMenu_Opened(object sender, RoutedEventArgs e)
		{
			// Menu entries are found by position, so these indices depend on the item order in the
			// markup; entry 2 shows only while VMCatalog.IsSelectionSelected is true.
			UIElement m = List.ContextMenu.Items[2] as UIElement;
			m.Visibility = VMBase.GetInstance<VMCatalog>().IsSelectionSelected ? Visibility.Visible : Visibility.Collapsed;

			UIElement m1 = List.ContextMenu.Items[3] as UIElement;
			// Entry 3 shows only when exactly one item is selected; with two or more it collapses.
			m1.Visibility = List.SelectedItems.Count == 1 ? Visibility.Visible : Visibility.Collapsed;
		}
		#endregion // Recent Selection menu events

		#region Recent used items menu events

		void RecentItems_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// Each tab handler differs only in the RecentTabType value it hands to
			// ShowAllUsedItems.
			VMBase.GetInstance<VMCatalog>().ShowAllUsedItems.Execute(VMCatalog.RecentTabType.Recent);
		}

		void SelectionItems_MouseDown(object sender, MouseButtonEventArgs e)
		{
			VMBase.GetInstance<VMCatalog>().ShowAllUsedItems.Execute(VMCatalog.RecentTabType.Selection);
		}

		void ObjectsInProjectItems_MouseDown(object sender, MouseButtonEventArgs e)
		{
			VMBase.GetInstance<VMCatalog>().ShowAllUsedItems.Execute(VMCatalog.RecentTabType.ObjectInProject);
		}

		void ShadersInProjectItems_MouseDown(object sender, MouseButtonEventArgs e)
		{
			VMBase.GetInstance<VMCatalog>().ShowAllUsedItems.Execute(VMCatalog.RecentTabType.ShaderInProject);
		}
		#endregion
	}
}
