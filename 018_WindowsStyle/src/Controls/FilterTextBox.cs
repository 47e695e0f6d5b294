using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace WindowsStyle.Controls
{
    /// <summary>
    /// One unit a FilterTextBox can show its value in.
    /// </summary>
    public class UnitSource
    {
        public string Name { get; set; }
        public string Symbol { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Text box holding a number (EnterText) shown as text in a unit. Subclasses give the units
    /// and the conversions through the FTB* methods: FTBTryFilter writes the number as text,
    /// FTBTryFilterBack reads the typed text back when Enter is pressed or the box loses the focus,
    /// and FTBTryFilterChar refuses a typed character by returning true. The unit's symbol is shown
    /// after the text (unless NoUnit); a click on it offers the other units unless IsBlocked.
    /// </summary>
    [TemplatePart(Name = "PART_Symbol", Type = typeof(FrameworkElement))]
    public class FilterTextBox : TextBox
    {
        public static readonly DependencyProperty EnterTextProperty = DependencyProperty.Register("EnterText", typeof(double), typeof(FilterTextBox),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnEnterTextChanged));

        public static readonly DependencyProperty SelectedValueProperty = DependencyProperty.Register("SelectedValue", typeof(int), typeof(FilterTextBox),
            new FrameworkPropertyMetadata(-1, OnSelectedValueChanged));

        public static readonly DependencyProperty SymbolProperty = DependencyProperty.Register("Symbol", typeof(string), typeof(FilterTextBox),
            new FrameworkPropertyMetadata(string.Empty));

        public static readonly DependencyProperty IsBlockedProperty = DependencyProperty.Register("IsBlocked", typeof(bool), typeof(FilterTextBox),
            new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty NoUnitProperty = DependencyProperty.Register("NoUnit", typeof(bool), typeof(FilterTextBox),
            new FrameworkPropertyMetadata(false, OnNoUnitChanged));

        private List<UnitSource> _Units;
        private FrameworkElement _SymbolPart;

        /// <summary>
        /// The number held by the box.
        /// </summary>
        public double EnterText
        {
            get { return (double)GetValue(EnterTextProperty); }
            set { SetValue(EnterTextProperty, value); }
        }

        /// <summary>
        /// Index of the current unit in FTBGetFilterValues' list.
        /// </summary>
        public int SelectedValue
        {
            get { return (int)GetValue(SelectedValueProperty); }
            set { SetValue(SelectedValueProperty, value); }
        }

        public string Symbol
        {
            get { return (string)GetValue(SymbolProperty); }
            set { SetValue(SymbolProperty, value); }
        }

        /// <summary>
        /// True when the user may not change the unit.
        /// </summary>
        public bool IsBlocked
        {
            get { return (bool)GetValue(IsBlockedProperty); }
            set { SetValue(IsBlockedProperty, value); }
        }

        /// <summary>
        /// True when no unit symbol is shown.
        /// </summary>
        public bool NoUnit
        {
            get { return (bool)GetValue(NoUnitProperty); }
            set { SetValue(NoUnitProperty, value); }
        }

        static FilterTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FilterTextBox), new FrameworkPropertyMetadata(typeof(FilterTextBox)));
        }

        public FilterTextBox()
        {
            FTBInitFilter();
            Loaded += FilterTextBox_Loaded;
        }

        #region Filter

        protected virtual void FTBInitFilter()
        {
        }

        protected virtual List<UnitSource> FTBGetFilterValues()
        {
            return new List<UnitSource>();
        }

        protected virtual int FTBGetSelectedIndex()
        {
            return 0;
        }

        protected virtual void FTBSelectedValueChanged(UnitSource UnitSource)
        {
        }

        protected virtual bool FTBTryFilter(out string Value, double EnterValue)
        {
            Value = EnterValue.ToString();
            return true;
        }

        protected virtual bool FTBTryFilterBack(out double Value, string EnterValue)
        {
            return double.TryParse(EnterValue, out Value);
        }

        protected virtual bool FTBTryFilterChar(int Char, string Text, int SelectionStart, int SelectionLength)
        {
            return false;
        }

        #endregion

        private List<UnitSource> Units
        {
            get
            {
                if (_Units == null)
                    _Units = FTBGetFilterValues() ?? new List<UnitSource>();
                return _Units;
            }
        }

        private void FilterTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // The units are read again once the subclass and the engine are ready.
            _Units = null;
            int Index = FTBGetSelectedIndex();
            if (SelectedValue != Index)
                SelectedValue = Index;
            else
                ApplyUnit();
        }

        private static void OnEnterTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FilterTextBox)d).ShowValue();
        }

        private static void OnSelectedValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FilterTextBox)d).ApplyUnit();
        }

        private static void OnNoUnitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FilterTextBox)d).ShowSymbol();
        }

        private UnitSource CurrentUnit
        {
            get
            {
                int Index = SelectedValue;
                return (Index >= 0 && Index < Units.Count) ? Units[Index] : null;
            }
        }

        private void ApplyUnit()
        {
            ShowSymbol();
            UnitSource Unit = CurrentUnit;
            if (Unit != null)
                FTBSelectedValueChanged(Unit);
            ShowValue();
        }

        private void ShowSymbol()
        {
            UnitSource Unit = CurrentUnit;
            Symbol = (NoUnit || Unit == null) ? string.Empty : Unit.Symbol;
        }

        /// <summary>
        /// Writes the number as text in the current unit.
        /// </summary>
        private void ShowValue()
        {
            string Value;
            if (FTBTryFilter(out Value, EnterText))
                Text = Value;
        }

        /// <summary>
        /// Reads the typed text back; text that can't be read gives the number's text back.
        /// </summary>
        private void Commit()
        {
            double Value;
            if (FTBTryFilterBack(out Value, Text) && Value != EnterText)
                EnterText = Value;
            else
                ShowValue();
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Text) && FTBTryFilterChar(char.ConvertToUtf32(e.Text, 0), Text, SelectionStart, SelectionLength))
                e.Handled = true;
            base.OnPreviewTextInput(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                Commit();
                SelectAll();
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                ShowValue();
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            Commit();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (_SymbolPart != null)
                _SymbolPart.MouseLeftButtonUp -= SymbolPart_MouseLeftButtonUp;
            _SymbolPart = GetTemplateChild("PART_Symbol") as FrameworkElement;
            if (_SymbolPart != null)
                _SymbolPart.MouseLeftButtonUp += SymbolPart_MouseLeftButtonUp;
        }

        /// <summary>
        /// Offers the units in a menu under the symbol.
        /// </summary>
        private void SymbolPart_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (IsBlocked || NoUnit || Units.Count < 2)
                return;
            ContextMenu Menu = new ContextMenu();
            for (int i = 0; i < Units.Count; i++)
            {
                int Index = i;
                MenuItem Item = new MenuItem();
                Item.Header = Units[i].Name;
                Item.IsCheckable = true;
                Item.IsChecked = Index == SelectedValue;
                Item.Click += (s, a) => { SelectedValue = Index; };
                Menu.Items.Add(Item);
            }
            Menu.PlacementTarget = _SymbolPart;
            Menu.Placement = PlacementMode.Bottom;
            Menu.IsOpen = true;
            e.Handled = true;
        }
    }
}
