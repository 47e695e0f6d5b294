/*
 * Attaches a CustomToolTip string to any element and turns it into a tooltip: a change to the
 * value fires the callback, which looks the text up through Engine.Instance.GetPlatformString and
 * assigns a new ToolTip holding that text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using static Renderer.Engine;
using Renderer;

namespace AlhenaUINet.View.Behavior
{
    public class ToolTipBehavior
    {
        #region DP CustomToolTipProperty
        public static readonly DependencyProperty CustomToolTipProperty =
            DependencyProperty.RegisterAttached("CustomToolTip", typeof(String), typeof(ToolTipBehavior),
            new UIPropertyMetadata("", new PropertyChangedCallback(CustomToolTipChanged)));
        public static String GetCustomToolTip(DependencyObject obj)
        {
            return (String)obj.GetValue(CustomToolTipProperty);
        }
        public static void SetCustomToolTip(DependencyObject obj, String value)
        {
            obj.SetValue(CustomToolTipProperty, value);
        }
        static void CustomToolTipChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // A null value fails the String test, so clearing the property leaves any existing
                // tooltip in place. The registered default of an empty string raises no change and
                // creates no tooltip.
                if (e.NewValue is String && Engine.Instance != null)
                {
                    ToolTip TooltipObj = new ToolTip();
                    TooltipObj.Content = Engine.Instance.GetPlatformString((e.NewValue).ToString());
                    ((FrameworkElement)sender).ToolTip = TooltipObj;
                }
            }
            catch { /* nothing to do except ignoring */ }
        }
        #endregion
    }
}
