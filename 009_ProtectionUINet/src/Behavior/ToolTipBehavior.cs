/*
 * Defines an attached property, CustomToolTip, that XAML can set on any element. Its value is a
 * key, not display text: each change looks the key up in the engine's platform strings and puts
 * the result in the element's ToolTip.
 */
using System;
using System.Windows;
using PROTECTION_ProtectionWrapper;

namespace ProtectionUINet.Behavior
{
    public class ToolTipBehavior
    {
        /// <summary>
        /// The default is an empty string. WPF runs the callback only when the value really
        /// changes, so assigning "" to an unset element does nothing.
        /// </summary>
        public static readonly DependencyProperty CustomToolTipProperty =
            DependencyProperty.RegisterAttached("CustomToolTip", typeof(String), typeof(ToolTipBehavior), 
            new UIPropertyMetadata("", new PropertyChangedCallback(CustomToolTipChanged)));

        public static string GetCustomToolTip(DependencyObject obj)
        {
            return (string)obj.GetValue(CustomToolTipProperty);
        }

        public static void SetCustomToolTip(DependencyObject obj, string value)
        {
            obj.SetValue(CustomToolTipProperty, value);
        }

        private static void CustomToolTipChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // If the engine is missing or not yet initialised, the tooltip is left unchanged.
                // A sender that is not a FrameworkElement makes the cast yield null, and the catch
                // swallows the resulting exception.
                if (e.NewValue is string && WCEngine.Instance != null && WCEngine.Instance.IsInitialized == true)
                {
                    (sender as FrameworkElement).ToolTip = WCEngine.Instance.GetPlatformString(e.NewValue.ToString());
                }
            }
            catch { }
        }
    }
}
