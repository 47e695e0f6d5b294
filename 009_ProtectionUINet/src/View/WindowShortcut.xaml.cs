/*
 * Edits keyboard shortcuts for protection commands in a custom window. On load it builds one
 * templated row for each entry of ProtectionShortcutMgr.ProtectionShortcut. It also registers
 * every usable key, combined with a set of modifiers, on a ShortcutMgr under the handler name
 * ShortcutOccurd. Double-clicking a row's border focuses it; while it has focus, a pressed
 * combination is passed to SetNewShortcut, Back clears the shortcut, and Return or Escape ends
 * editing. Apply saves, Cancel reloads the stored shortcuts, and Default resets them, while every
 * close tells AppManager to close this window and reset shortcuts.
 */
namespace ProtectionUINet.View {
    using System;
    using PROTECTION_ProtectionWrapper;
    using ProtectionUINet.Wrapper;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using WindowsStyle.Controls;
    using WindowsStyle.Tools;

    public partial class WindowShortcut : CustomWindow {
        /// <summary>
        /// Created in ListenShortcut during Loaded and null until then.
        /// </summary>
        private ShortcutMgr ShortcutMgr;
        /// <summary>
        /// Set by any size or location change; nothing in this window reads it.
        /// </summary>
        private Boolean _HasChanged = false;

        public Boolean HasChanged {
            get {
                return this._HasChanged;
            }
            set {
                this._HasChanged = value;
            }
        }

        public WindowShortcut() {
            this.InitializeComponent();
            // 挂载窗体载入完成事件
            this.Loaded += new RoutedEventHandler(this.WindowShortcut_Loaded);
            // 大小改变事件
            this.SizeChanged += new SizeChangedEventHandler(this.Window_SizeChanged);
            // 位置改变事件
            this.LocationChanged += new EventHandler(this.Window_LocationChanged);
        }

        /// <summary>
        /// Runs on every close, including after the Save or Load call made by Apply or Cancel.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e) {
            // 关闭快捷键设置窗口
            AppManager.Instance.CloseWindowShortcut();
            AppManager.Instance.ResetShortcut();
        }

        /// <summary>
        /// 窗体大小改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_SizeChanged(object sender, SizeChangedEventArgs e) {
            this.HasChanged = true;
        }

        /// <summary>
        /// 窗体位置改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_LocationChanged(object sender, EventArgs e) {
            this.HasChanged = true;
        }

        private void WindowShortcut_Loaded(object sender, RoutedEventArgs e) {
            this.Display();
            this.ListenShortcut();
        }

        /// <summary>
        /// A double click focuses the clicked border to start editing that shortcut. A single click
        /// moves focus to LayoutRoot, which ends editing through LostFocus.
        /// </summary>
        private void Border_MouseDown(object sender, MouseButtonEventArgs e) {
            if (e.ClickCount == 2) {
                Keyboard.Focus(sender as IInputElement);
            }
            else {
                Keyboard.Focus(this.LayoutRoot);
            }
        }

        private void Border_GotFocus(object sender, RoutedEventArgs e) {
            var NewBorder = sender as Border;
            if (NewBorder != null) {
                var NewLabel = XAMLTools.FindInVisualTreeDown<Label>(NewBorder);
                if (NewLabel != null) {
                    // The focused row gets black text on the alternate background; LostFocus
                    // returns it to white text on a transparent background.
                    NewLabel.Foreground = Brushes.Black;
                }
                NewBorder.Background = (Brush)this.FindResource("GeneralAltControlBackgroundBrush");
            }
        }

        private void Border_LostFocus(object sender, RoutedEventArgs e) {
            var NewBorder = sender as Border;
            if (NewBorder != null) {
                var NewLabel = XAMLTools.FindInVisualTreeDown<Label>(NewBorder);
                if (NewLabel != null) {
                    NewLabel.Foreground = Brushes.White;
                }
                NewBorder.Background = Brushes.Transparent;
            }
        }

        private void BTApply_Click(object sender, RoutedEventArgs e) {
            ProtectionShortcutMgr.Save();
            this.Close();
        }

        private void BTCancel_Click(object sender, RoutedEventArgs e) {
            // Reloading discards any edits made through SetNewShortcut since the last save.
            ProtectionShortcutMgr.Load();
            this.Close();
        }

        private void BTDefault_Click(object sender, RoutedEventArgs e) {
            ProtectionShortcutMgr.UseDefault();
            // Rebuilds the rows so they show the default shortcuts; the window stays open.
            this.Display();
        }

        /// <summary>
        /// 显示快捷键
        /// </summary>
        private void Display() {
            // Old rows are cleared first so that repeated calls, such as from Default, do not
            // duplicate them.
            this.ContentControl.Children.Clear();
            foreach (var NewProtectionShortcut in ProtectionShortcutMgr.ProtectionShortcut) {
                this.CreateShortcutControl(NewProtectionShortcut);
            }
        }

        /// <summary>
        /// 监听按键事件
        /// </summary>
        private void ListenShortcut() {
            this.ShortcutMgr = new ShortcutMgr(this);
            // ModifierKeys yields None, Alt, Control, Shift and Windows. Skipping Windows
            // registers each usable key on its own and with each single modifier.
            foreach (Object NewModifierKeys in Enum.GetValues(typeof(ModifierKeys))) {
                var NewModifierKey = (ModifierKeys)NewModifierKeys;
                if (NewModifierKey != ModifierKeys.Windows) {
                    foreach (Object NewKeyObject in Enum.GetValues(typeof(Key))) {
                        var NewKey = (Key)NewKeyObject;
                        if (this.CanUseKey(NewKey)) {
                            this.ShortcutMgr.AddShortcut(new ShortcutKey(NewKey, NewModifierKey), "ShortcutOccurd");
                        }
                    }
                }
            }
            // The three loops below add the pairs Control+Shift, Alt+Control and Alt+Shift;
            // Alt+Control+Shift is not registered. Enum.GetValues on Key also returns aliased
            // names with the same value, such as Return and Enter, so some keys are added more
            // than once.
            foreach (Object NewKeyObject in Enum.GetValues(typeof(Key))) {
                var NewKey = (Key)NewKeyObject;
                if (this.CanUseKey(NewKey)) {
                    this.ShortcutMgr.AddShortcut(new ShortcutKey(NewKey, ModifierKeys.Control | ModifierKeys.Shift), "ShortcutOccurd");
                }
            }
            foreach (Object NewKeyObject in Enum.GetValues(typeof(Key))) {
                var NewKey = (Key)NewKeyObject;
                if (this.CanUseKey(NewKey)) {
                    this.ShortcutMgr.AddShortcut(new ShortcutKey(NewKey, ModifierKeys.Alt | ModifierKeys.Control), "ShortcutOccurd");
                }
            }
            foreach (Object NewKeyObject in Enum.GetValues(typeof(Key))) {
                var NewKey = (Key)NewKeyObject;
                if (this.CanUseKey(NewKey)) {
                    this.ShortcutMgr.AddShortcut(new ShortcutKey(NewKey, ModifierKeys.Alt | ModifierKeys.Shift), "ShortcutOccurd");
                }
            }

            // Listening starts only after all combinations have been added.
            this.ShortcutMgr.Listen();
        }

        /// <summary>
        /// 创建修改快捷键的控件
        /// </summary>
        /// <param name="ProtectionShortcutItem"></param>
        private void CreateShortcutControl(ProtectionShortcut ProtectionShortcutItem) {
            var NewControl = new Control();
            // A row is added only if the ShortcutLineTemplate resource is a ControlTemplate;
            // FindResource throws if the key is missing.
            var NewControlTemplate = this.FindResource("ShortcutLineTemplate") as ControlTemplate;
            if (NewControlTemplate != null) {
                NewControl.Template = NewControlTemplate;
                // The row binds to this ProtectionShortcut, and ShortcutOccurd later reads it back
                // from the label's DataContext.
                NewControl.DataContext = ProtectionShortcutItem;
                this.ContentControl.Children.Add(NewControl);
            }
        }

        /// <summary>
        /// 按键描述中定义的按键触发
        /// </summary>
        /// <param name="Shortcut"></param>
        /// <param name="e"></param>
        public void ShortcutOccurd(ShortcutKey Shortcut, KeyEventArgs e) {
            // Only key events whose original source is a row border take effect; keys pressed
            // elsewhere pass through unhandled.
            var NewBorder = e.OriginalSource as Border;
            if (NewBorder != null) {
                var NewLabel = XAMLTools.FindInVisualTreeDown<Label>(NewBorder);
                if (NewLabel != null) {
                    if (NewLabel != null) {
                        // While either Windows key is down, nothing is changed and the event stays
                        // unhandled.
                        if (!Keyboard.IsKeyDown(Key.RWin) && !Keyboard.IsKeyDown(Key.LWin)) {
                            // Return or Escape, compared as a ShortcutKey built from the key
                            // alone, ends editing by moving focus away instead of being stored.
                            if (Shortcut.Equals(new ShortcutKey(Key.Return)) || Shortcut.Equals(new ShortcutKey(Key.Escape))) {
                                Keyboard.Focus(this.LayoutRoot);
                            }
                            else {
                                if (Shortcut.Equals(new ShortcutKey(Key.Back))) {
                                    // Back stores ShortcutKey.Empty, which clears the shortcut.
                                    Shortcut = ShortcutKey.Empty;
                                }
                                var NewProtectionShortcut = NewLabel.DataContext as ProtectionShortcut;
                                if (NewProtectionShortcut != null) {
                                    // The label's Tag picks the slot: "Primary" sets the primary
                                    // shortcut, and any other value sets the other one. The Tag
                                    // must be non-null here.
                                    ProtectionShortcutMgr.SetNewShortcut(NewProtectionShortcut.Method, Shortcut, NewLabel.Tag.Equals("Primary"));
                                }
                            }
                            // Marks the key as consumed so that it does not act elsewhere in the
                            // window.
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 过滤掉不可用的按键
        /// </summary>
        /// <param name="NewKey"></param>
        /// <returns></returns>
        private Boolean CanUseKey(Key NewKey) {
            // Excludes keys that cannot form a shortcut here: None, NoName and both Windows keys.
            // ShortcutOccurd also ignores input while a Windows key is held.
            switch (NewKey) {
                case Key.None:
                case Key.RWin:
                case Key.LWin:
                case Key.NoName:
                    return false;
            }
            return true;
        }
    }
}
