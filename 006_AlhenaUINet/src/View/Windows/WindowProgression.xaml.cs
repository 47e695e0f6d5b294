/*
 * Keeps the progress entries shown by the List control and defines the entry type they bind to.
 * AddItem creates an ObservableCollection as the ItemsSource on first use, so entries added or
 * removed later reach the view through collection notifications. ProgressItem raises
 * PropertyChanged when Text or Value is set, so bound text and progress update in place.
 * RemoveItem and IsEmpty read the same collection and treat a missing one as empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using WindowsStyle.Controls;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace AlhenaUINet.View.Windows
{
    /// <summary>
    /// Logique d'interaction pour WindowProgression.xaml
    /// </summary>
    public partial class WindowProgression : WindowTool
    {
        public WindowProgression()
        {
            InitializeComponent();
        }

        public void AddItem(ProgressItem AddedItem)
        {
            // If ItemsSource already holds another collection type, the cast below yields null and
            // the item is not added.
            if (List.ItemsSource == null)
                List.ItemsSource = new ObservableCollection<ProgressItem>();

            ObservableCollection<ProgressItem> ProgressItems = List.ItemsSource as ObservableCollection<ProgressItem>;
            // The Contains check keeps each instance at most once; ProgressItem does not override
            // Equals, so this compares references.
            if (ProgressItems != null && !ProgressItems.Contains(AddedItem))
                ProgressItems.Add(AddedItem);
        }

        public void RemoveItem(ProgressItem RemovedItem)
        {
            ObservableCollection<ProgressItem> ProgressItems = List.ItemsSource as ObservableCollection<ProgressItem>;
            // Removing an item that was never added, or before any add, does nothing.
            if (ProgressItems != null && ProgressItems.Contains(RemovedItem))
                ProgressItems.Remove(RemovedItem);
        }

        public bool IsEmpty()
        {
            ObservableCollection<ProgressItem> ProgressItems = List.ItemsSource as ObservableCollection<ProgressItem>;
            // True when there is no collection yet or it has no entries.
            if (ProgressItems != null && ProgressItems.Count > 0)
                return false;

            return true;
        }
    }

    public class ProgressItem : INotifyPropertyChanged
    {
        private string _Text;
        private int _Value;

        /// <summary>
        /// Each set raises PropertyChanged, even when the value is unchanged.
        /// </summary>
        public string Text
        {
            set
            {
                _Text = value;
                OnPropertyChanged("Text");
            }
            get
            {
                return _Text;
            }
        }
        public int Value
        {
            set
            {
                _Value = value;
                OnPropertyChanged("Value");
            }
            get
            {
                return _Value;
            }
        }

        //--

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string ElementName)
        {
            // Listeners are checked first because the event is null when nobody is subscribed.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(ElementName));
        }
    }
}
