/*
 * Provides a drop-down control whose items can each be checked on or off, with the checked items
 * joined into DisplayText. A private map keyed by item stores each item's position and checked
 * flag. CheckItemSource rebuilds that map whenever the source or template changes, seeding each
 * flag through reflection from the item property named by SelectedMemberPath. Selection changes in
 * the templated ListView flip flags in the map and report the last flipped item through
 * SelectedIndex and SelectedValue, after which CalculText recomputes DisplayText. The popup's open
 * and close events switch hit testing on the drop-down toggle button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace WindowsStyle.Controls
{
    [TemplatePart(Name = "ListView_Part", Type = typeof(ListView))]
    [TemplatePart(Name = "Popup_Part", Type = typeof(Popup))]
    [TemplatePart(Name = "DropDownButton_Part", Type = typeof(ToggleButton))]
    public class MultiComboBox : ItemsControl
    {
        /// <summary>
        /// Names a property read by reflection on each item to seed its checked flag: a bool is
        /// taken as is, an int is checked when nonzero, a string when not null or empty, and any
        /// other type or a missing property leaves the item unchecked.
        /// </summary>
        public static readonly DependencyProperty SelectedMemberPathProperty = DependencyProperty.Register("SelectedMemberPath", typeof(string), typeof(MultiComboBox));

        /// <summary>
        /// Propriete de selection des elements.
        /// </summary>
        public string SelectedMemberPath
        {
            get { return (string)GetValue(SelectedMemberPathProperty); }
            set { SetValue(SelectedMemberPathProperty, value); }
        }

        /// <summary>
        /// Set by the ListView handler to the item whose flag was last flipped, whether it became
        /// checked or unchecked.
        /// </summary>
        public static readonly DependencyProperty SelectedValueProperty = DependencyProperty.Register("SelectedValue", typeof(object), typeof(MultiComboBox));
        public object SelectedValue
        {
            get { return GetValue(SelectedValueProperty); }
            set { SetValue(SelectedValueProperty, value); }
        }

        /// <summary>
        /// Position of that same item in the source, taken from the map; when one event flips
        /// several items, the last one wins.
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register("SelectedIndex", typeof(int), typeof(MultiComboBox));
        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        /// <summary>
        /// Semicolon-separated text of the checked items, written only by CalculText.
        /// </summary>
        public static readonly DependencyProperty DisplayTextProperty = DependencyProperty.Register("DisplayText", typeof(string), typeof(MultiComboBox));

        public string DisplayText
        {
            get { return (string)GetValue(DisplayTextProperty); }
            set { SetValue(DisplayTextProperty, value); }
        }

        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(MultiComboBox), new PropertyMetadata(false));
        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        /// <summary>
        /// Maps each source item to its zero-based position (Key) and its checked flag (Value);
        /// keys are matched through the items' own Equals and GetHashCode.
        /// </summary>
        private Dictionary<object, KeyValuePair<int, bool>> _InternalDictionary;

        #region Part elements

        private ToggleButton _DropDownButton_Part;
        private ListView _ListView_Part;
        private Popup _Popup_Part;

        #endregion

        #region Constructor

        static MultiComboBox()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MultiComboBox), new FrameworkPropertyMetadata(typeof(MultiComboBox)));
        }

        /// <summary>
        /// Detaches the handlers added in OnApplyTemplate and empties the map; each part is tested
        /// for null because the template may not have supplied it.
        /// </summary>
        ~MultiComboBox()
        {
            if (_ListView_Part != null)
                _ListView_Part.SelectionChanged -= ListView_Part_SelectionChanged;
            _ListView_Part = null;

            if (_Popup_Part != null)
            {
                _Popup_Part.Opened -= Popup_Part_Opened;
                _Popup_Part.Closed -= Popup_Part_Closed;
            }
            _Popup_Part = null;

            _DropDownButton_Part = null;

            if (_InternalDictionary != null)
                _InternalDictionary.Clear();
            _InternalDictionary = null;
        }

        /// <summary>
        /// Looks up the three named parts, any of which may be absent, subscribes to the list and
        /// popup events, then builds the map from the current ItemsSource so DisplayText reflects
        /// flags already set on the items.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _ListView_Part = this.GetTemplateChild("ListView_Part") as ListView;
            if (_ListView_Part != null)
                _ListView_Part.SelectionChanged += ListView_Part_SelectionChanged;

            _Popup_Part = this.GetTemplateChild("Popup_Part") as Popup;
            if (_Popup_Part != null)
            {
                _Popup_Part.Opened += Popup_Part_Opened;
                _Popup_Part.Closed += Popup_Part_Closed;
            }

            _DropDownButton_Part = this.GetTemplateChild("DropDownButton_Part") as ToggleButton;

            CheckItemSource(this.ItemsSource);
        }

        /// <summary>
        /// A new source replaces the map entirely, so checked flags come back from
        /// SelectedMemberPath rather than from earlier user choices.
        /// </summary>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            CheckItemSource(newValue);
        }

        /// <summary>
        /// Reacts only when items come from ItemsSource. The map is rebuilt so positions match the
        /// new order, then flags are copied from a snapshot taken beforehand; for example, with A
        /// checked at 0 and C inserted at the front, A moves to position 1 and stays checked, while
        /// C takes its flag from its property.
        /// </summary>
        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            if (this.ItemsSource == null)
                return;

            Dictionary<object, KeyValuePair<int, bool>> Previous = _InternalDictionary != null ? new Dictionary<object, KeyValuePair<int, bool>>(_InternalDictionary) : null;
            CheckItemSource(this.ItemsSource);
            if (Previous != null)
            {
                // Items already in the map keep the checked state they had before the change.
                foreach (KeyValuePair<object, KeyValuePair<int, bool>> item in Previous)
                {
                    if (_InternalDictionary.ContainsKey(item.Key))
                        _InternalDictionary[item.Key] = new KeyValuePair<int, bool>(_InternalDictionary[item.Key].Key, item.Value.Value);
                }
            }
            CalculText();
        }

        /// <summary>
        /// Compare deux collections de type IEnumerable
        /// </summary>
        private bool IsCollectionEqual(IEnumerable OldValue, IEnumerable NewValue)
        {
            if (OldValue == null && NewValue == null)
                return true;

            if (OldValue == null || NewValue == null)
                return false;

            if (!OldValue.GetType().Equals(NewValue.GetType()))
                return false;

            IEnumerator OldEx = OldValue.GetEnumerator();
            IEnumerator NewEx = NewValue.GetEnumerator();

            while (OldEx.MoveNext())
            {
                if (NewEx.MoveNext())
                {
                    if (!OldEx.Current.Equals(NewEx.Current))
                        return false;
                }
                else
                    return false;
            }

            if (NewEx.MoveNext())
                return false;

            return true;
        }

        /// <summary>
        /// Marks the tunnelling wheel event handled after the base call, so handlers later in the
        /// route, including those of the paired bubbling MouseWheel, see it as handled.
        /// </summary>
        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            base.OnPreviewMouseWheel(e);
            e.Handled = true;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// While the popup is shown, the toggle button ignores the mouse, so a click there is not
        /// taken by the button; the Closed handler restores it.
        /// </summary>
        private void Popup_Part_Opened(object sender, System.EventArgs e)
        {
            if (_DropDownButton_Part != null)
                _DropDownButton_Part.IsHitTestVisible = false;
        }

        private void Popup_Part_Closed(object sender, System.EventArgs e)
        {
            if (_DropDownButton_Part != null)
                _DropDownButton_Part.IsHitTestVisible = true;
        }

        /// <summary>
        /// Set while SelectedIndex and SelectedValue are being written, so a SelectionChanged
        /// raised re-entrantly by those writes skips the flag updates; it is cleared at the end of
        /// every call.
        /// </summary>
        bool _IgnoreNext = false;

        /// <summary>
        /// Mise a jour du synchronisation du selecteur
        /// </summary>
        private void ListView_Part_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Added items become checked and removed items unchecked, each only when the item is
            // in the map and its flag actually changes. Marking the event handled keeps the inner
            // list's selection change from bubbling further up.
            try
            {
                e.Handled = true;

                if (_IgnoreNext == false)
                {
                    foreach (object item in e.AddedItems)
                    {
                        if (_InternalDictionary.ContainsKey(item))
                        {
                            if (_InternalDictionary[item].Value == false)
                            {
                                _InternalDictionary[item] = new KeyValuePair<int, bool>(_InternalDictionary[item].Key, true);
                                _IgnoreNext = true;
                                SelectedIndex = _InternalDictionary[item].Key;
                                SelectedValue = item;
                            }
                        }
                    }

                    foreach (object item in e.RemovedItems)
                    {
                        if (_InternalDictionary.ContainsKey(item))
                        {
                            if (_InternalDictionary[item].Value == true)
                            {
                                _InternalDictionary[item] = new KeyValuePair<int, bool>(_InternalDictionary[item].Key, false);
                                _IgnoreNext = true;
                                SelectedIndex = _InternalDictionary[item].Key;
                                SelectedValue = item;
                            }
                        }
                    }
                }
            }
            catch { }
            // Reached even when the loops threw, since any exception is swallowed above, so the
            // flag is reset and the text recomputed in every case.
            _IgnoreNext = false;

            CalculText();
        }

        private void CheckItemSource(IEnumerable newValue)
        {
            // Keeps the old map only to clear it once the new one is built; positions count from 0
            // in enumeration order. Two items equal under Equals make Add throw an
            // ArgumentException.
            Dictionary<object, KeyValuePair<int, bool>> OldDictionary = _InternalDictionary;

            _InternalDictionary = new Dictionary<object, KeyValuePair<int, bool>>();

            int i = 0;
            // For a null source the map ends up empty and CalculText is not called here, so
            // DisplayText keeps its previous value.
            if (newValue != null)
            {
                foreach (object item in newValue)
                {
                    // With SelectedMemberPath null, GetProperty returns null and the item starts
                    // unchecked.
                    object member = GetProperty(item, SelectedMemberPath);
                    if (member != null)
                    {
                        if (member is bool)
                            _InternalDictionary.Add(item, new KeyValuePair<int, bool>(i, (bool)member == true));
                        else if (member is int)
                            _InternalDictionary.Add(item, new KeyValuePair<int, bool>(i, (int)member != 0));
                        else if (member is string)
                            _InternalDictionary.Add(item, new KeyValuePair<int, bool>(i, !string.IsNullOrEmpty((string)member)));
                        else
                            _InternalDictionary.Add(item, new KeyValuePair<int, bool>(i, false));
                    }
                    else
                        _InternalDictionary.Add(item, new KeyValuePair<int, bool>(i, false));

                    i++;
                }

                CalculText();
            }


            if (OldDictionary != null)
                OldDictionary.Clear();
            OldDictionary = null;
        }

        /// <summary>
        /// Builds DisplayText from checked entries in the map's enumeration order. Each contributes
        /// its DisplayMemberPath value, or the item's own ToString when that path gives null,
        /// followed by a semicolon. Entries whose display value is exactly "-" are left out, so
        /// checked items showing "Red", "-" and a plain item C give "Red;C".
        /// </summary>
        private void CalculText()
        {
            string Text = "";
            foreach (KeyValuePair<object, KeyValuePair<int, bool>> item in _InternalDictionary)
            {
                if (item.Value.Value == true)
                {
                    object display = GetProperty(item.Key, DisplayMemberPath);

                    if (display == null || !display.ToString().Equals("-"))
                    {
                        if (display != null)
                            Text += string.Format("{0};", display);
                        else
                            Text += string.Format("{0};", item.Key);
                    }
                }
            }

            // Drops the final separator; with nothing checked the text stays empty.
            if (Text.Length > 0)
                Text = Text.Remove(Text.Length - 1);

            this.DisplayText = Text;
        }

        #endregion

        /// <summary>
        /// Reads a public instance property named by Value through its public getter; a null name
        /// or a property that is not found returns null, so callers treat both like an unset value.
        /// </summary>
        private object GetProperty(object Source, string Value)
        {
            if (Value != null)
            {
                PropertyInfo value_ = Source.GetType().GetProperty(Value);
                if (value_ != null)
                    return value_.GetGetMethod().Invoke(Source, null);
            }

            return null;
        }
    }
}
