/*
 * Provides a WPF progress window whose title, description, range, current value and indeterminate
 * flag are dependency properties, so they can be bound or styled and set from code through the CLR
 * wrappers below.
 */
using System.Windows;
using System.Windows.Controls;
using WindowsStyle.Controls;

namespace WindowsStyle.UControls
{
    /// <summary>
    /// Interaction logic for ProgressWindow.xaml
    /// </summary>
    public partial class ProgressWindow : Window
    {
        /// <summary>
        /// Reuses Window.TitleProperty, so the Title wrapper below hides the inherited one but
        /// reads and writes the same stored value as the base window's title.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = Window.TitleProperty;
        /// <summary>
        /// Defaults to an empty string, so Description returns "" rather than null until it is set.
        /// </summary>
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(ProgressWindow), new PropertyMetadata(""));

        /// <summary>
        /// Minimum, Maximum and Value default to 0, 100 and 0, with no coerce or validate callback,
        /// so nothing here keeps Value inside the range: setting Value to 150 with the default
        /// Maximum keeps 150.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(ProgressWindow), new PropertyMetadata(0.0));
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(ProgressWindow), new PropertyMetadata(100.0));
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(ProgressWindow), new PropertyMetadata(0.0));
        /// <summary>
        /// Defaults to false, so the window shows a determinate progress unless this is set.
        /// </summary>
        public static readonly DependencyProperty IsIndeterminateProperty = DependencyProperty.Register("IsIndeterminate", typeof(bool), typeof(ProgressWindow), new PropertyMetadata(false));

        /// <summary>
        /// Indique si la barre de progression est indéterminée
        /// </summary>
        public bool IsIndeterminate { get { return (bool)GetValue(IsIndeterminateProperty); } set { SetValue(IsIndeterminateProperty, value); } }

        /// <summary>
        /// Valeur courante
        /// </summary>
        public double Value { get { return (double)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }

        /// <summary>
        /// Valeur maximale
        /// </summary>
        public double Maximum { get { return (double)GetValue(MaximumProperty); } set { SetValue(MaximumProperty, value); } }
        /// <summary>
        /// Valeur minimale
        /// </summary>
        public double Minimum { get { return (double)GetValue(MinimumProperty); } set { SetValue(MinimumProperty, value); } }

        /// <summary>
        /// Description
        /// </summary>
        public string Description { get { return (string)GetValue(DescriptionProperty); } set { SetValue(DescriptionProperty, value); } }

        /// <summary>
        /// Titre de la fenêtre
        /// </summary>
        public string Title { get { return (string)GetValue(TitleProperty); } set { SetValue(TitleProperty, value); } }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public ProgressWindow()
        {
            // Loads the content declared in the XAML; elements defined in markup are not available
            // before this call.
            InitializeComponent();
        }
    }
}
