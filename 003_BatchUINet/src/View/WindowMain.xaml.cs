/*
 * Code-behind for the main window that links it to app-wide messages, quitting, focus and keyboard
 * shortcuts. The constructor wires the lifecycle events: on load it subscribes to taskbar progress
 * messages, on closing it asks the app whether to quit, and on becoming visible it hands the
 * native window handle to the main view model. Shortcuts are set up separately through
 * InitShortcut.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System;
using WindowsStyle.EventCommunication;
using BatchUINet.Wrapper;
using BatchUINet.View;
using WindowsStyle.Tools;
using BatchUINet.ViewModel;
using System.Windows.Interop;
using System.Windows.Shell;

namespace BatchUINet.View
{
    public partial class WindowMain
    {
        /// <summary>
        /// Stays null until InitShortcut runs, so the ShortcutMgr property returns null before
        /// then.
        /// </summary>
        private ShortcutMgr _ShortcutMgr;
        public ShortcutMgr ShortcutMgr
        {
            get { return _ShortcutMgr; }
        }

        public WindowMain()
        {
            InitializeComponent();
            Loaded += WindowMain_Loaded;
            Closing += WindowMain_Closing;
            IsVisibleChanged += WindowMain_IsVisibleChanged;
        }
        /// <summary>
        /// Drops the two taskbar subscriptions made in the Loaded handler.
        /// </summary>
        ~WindowMain()
        {
            Messager<EActionType>.Unsubscribe(EActionType.TaskbarItemProgressState, this);
            Messager<EActionType>.Unsubscribe(EActionType.TaskbarItemProgressValue, this);
        }
        void WindowMain_Loaded(object sender, RoutedEventArgs e)
        {
            Messager<EActionType>.Subscribe(EActionType.TaskbarItemProgressState, this, (arg) =>
            {
                // The message argument must hold a boxed TaskbarItemProgressState, or the cast
                // throws.
                TaskbarItemProgressState state = (TaskbarItemProgressState)arg.Arg;
                TaskbarItemInfoMain.ProgressState = state;
            });
            Messager<EActionType>.Subscribe(EActionType.TaskbarItemProgressValue, this, (arg) =>
            {
                // The argument must be a boxed float, not a double or int, or the unboxing cast
                // throws.
                float progress = (float)arg.Arg;
                // Turns a percentage into the 0 to 1 fraction the taskbar uses, so 75 becomes
                // 0.75.
                TaskbarItemInfoMain.ProgressValue = progress / 100d;
            });
        }
        void WindowMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Quit returns true to keep the window open, and then CloseTest is skipped.
            bool cancel = AppManager.Instance.Quit();
            e.Cancel = cancel;
            if (!cancel)
            {
                VMBase<VMWindowMain>.GetInstance().CloseTest();
            }
        }

        void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                tb.ScrollToEnd();
            }
        }

        void Main_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Keyboard.ClearFocus();
            // Moves keyboard focus to the grid, so clicking elsewhere in the window takes focus
            // away from text boxes.
            Keyboard.Focus(UCLManager.DTGrid);
        }

        void WindowMain_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == true)
            {
                WindowInteropHelper h = new WindowInteropHelper(this);
                // Runs only when the window becomes visible, once its native handle exists, and
                // passes the size less 50 pixels each way.
                VMWindowMain.GetInstance().InitializeHandler(h.Handle, (int)Width - 50, (int)Height - 50);
            }
        }

        public void InitShortcut()
        {
            _ShortcutMgr = new ShortcutMgr(this, AppManager.Instance);
            foreach (BatchShortcut shortcut in BatchShortcutMgr.BatchShortcut)
            {
                ShortcutMgr.AddShortcut(shortcut);
            }
            // Listen is called only after every shortcut has been added.
            ShortcutMgr.Listen();
        }
    }
}
