using System;
using System.Windows;
using System.Windows.Controls;

namespace WindowsStyle.Controls
{
    /// <summary>
    /// Side or bottom panel that opens and closes. IsExpand is its state, whether set in code or
    /// toggled by the user; each change raises Expand. IsBlocked records that the user keeps the
    /// panel open, for the views that lay it out beside their content rather than over it.
    /// </summary>
    public class ResizeExpander : Expander
    {
        /// <summary>
        /// Expand's arguments: the panel's new state.
        /// </summary>
        public class BooleanEventArgs : EventArgs
        {
            public readonly bool _Expand;

            public BooleanEventArgs(bool Expand)
            {
                _Expand = Expand;
            }
        }

        public static readonly DependencyProperty IsExpandProperty = DependencyProperty.Register("IsExpand", typeof(bool), typeof(ResizeExpander),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsExpandChanged));

        public static readonly DependencyProperty IsBlockedProperty = DependencyProperty.Register("IsBlocked", typeof(bool), typeof(ResizeExpander),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public bool IsExpand
        {
            get { return (bool)GetValue(IsExpandProperty); }
            set { SetValue(IsExpandProperty, value); }
        }

        public bool IsBlocked
        {
            get { return (bool)GetValue(IsBlockedProperty); }
            set { SetValue(IsBlockedProperty, value); }
        }

        public event EventHandler<BooleanEventArgs> Expand;

        private static void OnIsExpandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ResizeExpander Expander = (ResizeExpander)d;
            bool NewValue = (bool)e.NewValue;
            if (Expander.IsExpanded != NewValue)
                Expander.IsExpanded = NewValue;
            EventHandler<BooleanEventArgs> Handler = Expander.Expand;
            if (Handler != null)
                Handler(Expander, new BooleanEventArgs(NewValue));
        }

        /// <summary>
        /// The user's toggle of the header follows the same path as a change made in code.
        /// </summary>
        protected override void OnExpanded()
        {
            base.OnExpanded();
            IsExpand = true;
        }

        protected override void OnCollapsed()
        {
            base.OnCollapsed();
            IsExpand = false;
        }
    }
}
