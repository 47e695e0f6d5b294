/*
 * Runs an ICommand when its trigger fires; by default the trigger is a MouseLeftButtonDown event
 * on the UIElement it is attached to. Command and CommandParameter are dependency properties so
 * they can be bound in XAML. Invoke ignores the parameter supplied by the trigger and passes
 * CommandParameter to both CanExecute and Execute.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using EventTrigger = System.Windows.Interactivity.EventTrigger;

namespace WindowsStyle.Behaviors
{
    [DefaultTrigger(typeof(UIElement), typeof(EventTrigger), "MouseLeftButtonDown")]
    public class InvokeCommandBehavior : TargetedTriggerAction<UIElement>
    {
        /// <summary>
        /// Registered as attached properties, but read and written through the instance wrappers
        /// below.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.RegisterAttached("CommandParameter",
                                                typeof(object),
                                                typeof(InvokeCommandBehavior),
                                                new FrameworkPropertyMetadata(null));


        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command",
                                                typeof(ICommand),
                                                typeof(InvokeCommandBehavior),
                                                new FrameworkPropertyMetadata(null));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        protected override void Invoke(object parameter)
        {
            // Nothing happens when no command is set or the command refuses the parameter.
            if (Command != null && Command.CanExecute(CommandParameter))
                Command.Execute(CommandParameter);
        }
    }
}
