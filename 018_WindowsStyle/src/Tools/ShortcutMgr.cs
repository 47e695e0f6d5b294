using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Reflection;

namespace WindowsStyle.Tools
{
    /// <summary>
    /// Gère les raccourcis claviers via les InputBindings
    /// </summary>
    public class ShortcutMgr
    {
        /// <summary>
        /// Liste des shortcuts
        /// </summary>
        private Dictionary<ShortcutKey, MethodContext> _Shortcuts;

        /// <summary>
        /// Event KeyUp déclenché si un shortcut est détecté
        /// </summary>
        public event EventHandler<ShortcutMgrEventArgs> KeyUp;


        /// <summary>
        /// Filled only when an Alt+F4 shortcut is registered; the AltF4 command invokes this method
        /// on this context.
        /// </summary>
        private MethodInfo _AltF4Method;
        private object _AltF4Context;

        /// <summary>
        /// A new RelayCommand is built on each read, so the KeyBinding holds its own instance and
        /// later reads do not affect it.
        /// </summary>
        private ICommand AltF4
        {
            get
            {
                // Builds a synthetic KeyDown for F4 so the handler receives the same (ShortcutKey,
                // KeyEventArgs) pair as any other shortcut.
                return new WindowsStyle.Commands.RelayCommand(x =>
                {
                    // Si l'écoute des commandes est activé
                    if (_IsListening)
                    {
                        // Simulate a generic shortcut from here (not CanExecute caller)
                        KeyEventArgs NewArgs = new KeyEventArgs(Keyboard.PrimaryDevice, PresentationSource.FromVisual(_Current), 0, Key.F4);
                        NewArgs.RoutedEvent = Keyboard.KeyDownEvent;
                        NewArgs.Source = Keyboard.FocusedElement;
                        // Reaches here only when Alt+F4 was registered, since the binding is added
                        // only together with these two fields.
                        _AltF4Method.Invoke(_AltF4Context, new object[] { new ShortcutKey(Key.F4, ModifierKeys.Alt), NewArgs });
                    }
                });
            }
        }

        private UIElement _Current;
        private bool _IsListening;
        private object _Context;


        /// <summary>
        /// Constructeur avec contexte automatique
        /// </summary>
        /// <param name="Current"></param>
        public ShortcutMgr(UIElement Current) : this(Current, null) { }

        /// <summary>
        /// Constructeur avec contexte manuel
        /// </summary>
        /// <param name="Current"></param>
        /// <param name="Context"></param>
        public ShortcutMgr(UIElement Current, object Context)
        {
            // The element whose KeyDown, KeyUp and InputBindings are used; it must not be null.
            _Current = Current;
            // Set Context
            if (Context != null)
                _Context = Context;
            else
                _Context = Current;

            // Keyed by ShortcutKey, so a key and modifier pair maps to at most one handler.
            _Shortcuts = new Dictionary<ShortcutKey, MethodContext>();
        }



        /// <summary>
        /// Ajoute un shortcut avec la méthode
        /// </summary>
        /// <param name="NewShortcut"></param>
        /// <param name="Method">Méthode, respecter les paramètres.</param>
        /// <param name="ShortcutContext"></param>
        /// <returns></returns>
        public bool AddShortcut(ShortcutKey NewShortcut, string Method, object ShortcutContext)
        {
            // A null context means there is no type to look the method up on, so nothing is added
            // and false is returned.
            if (ShortcutContext != null)
            {
                // Check if addshortcut is valid with method signature (ShortcutKey,KeyEventArgs)
                MethodInfo NewMethod = ShortcutContext.GetType().GetMethod(Method, new Type[] { typeof(ShortcutKey), typeof(KeyEventArgs) });
                // The handler must be a public instance or static method taking exactly
                // (ShortcutKey, KeyEventArgs); any other signature gives null here.
                if (NewMethod != null)
                {
                    // Exception particulière à F4, car ne passe pas par l'événement Keydown :
                    // ajout manuel via un InputBinding pour pallier au problème
                    if (NewShortcut.Key == Key.F4 && NewShortcut.Modifiers == ModifierKeys.Alt)
                    {
                        // Only one Alt+F4 handler is kept: a later registration overwrites these
                        // fields and adds another KeyBinding.
                        _AltF4Context = ShortcutContext;
                        _AltF4Method = NewMethod;
                        // The binding is added at once, but the command runs the handler only
                        // while Listen is active.
                        _Current.InputBindings.Add(new KeyBinding(AltF4, new KeyGesture(Key.F4, ModifierKeys.Alt)));
                    }
                    else
                    {
                        // Si la dictionnaire ne contient pas déjà un shortcut égal
                        if (NewShortcut != ShortcutKey.Empty && !_Shortcuts.ContainsKey(NewShortcut))
                            _Shortcuts.Add(NewShortcut, new MethodContext(NewMethod, ShortcutContext));
                        else
                            return false;
                    }
                    // Alt+F4 always reports success, even if one was already registered.
                    return true;
                }
            }
            // Also reached when the method name is not found with the required signature.
            return false;
        }

        /// <summary>
        /// Ajoute un shortcut avec la méthode et un contexte automatique
        /// </summary>
        /// <param name="NewShortcut"></param>
        /// <param name="Method"></param>
        /// <returns></returns>
        public bool AddShortcut(ShortcutKey NewShortcut, string Method)
        {
            // Uses the context from the constructor, which is the element itself when none was
            // given.
            return AddShortcut(NewShortcut, Method, _Context);
        }

        /// <summary>
        /// Ajoute deux shortcuts à la fois depuis un AppShortcut avec le contexte manuel
        /// </summary>
        /// <param name="NewAppShortcut"></param>
        /// <returns></returns>
        public bool AddShortcut(IAppShortcut NewAppShortcut, object ShortcutContext)
        {
            // Both are attempted even if the first fails; an empty Secondary is refused by the
            // Empty check.
            bool PrimaryAdd = this.AddShortcut(NewAppShortcut.Primary, NewAppShortcut.Method, ShortcutContext);
            bool SecondaryAdd = this.AddShortcut(NewAppShortcut.Secondary, NewAppShortcut.Method, ShortcutContext);
            // True when at least one of the two was added, so a single success hides the other
            // failure.
            return PrimaryAdd | SecondaryAdd;
        }

        /// <summary>
        /// Ajoute deux shortcuts à la fois depuis un AppShortcut
        /// </summary>
        /// <param name="NewAppShortcut"></param>
        /// <returns></returns>
        public bool AddShortcut(IAppShortcut NewAppShortcut)
        {
            // Same as above with the constructor's context.
            return AddShortcut(NewAppShortcut, _Context);
        }



        /// <summary>
        /// Ecoute les shortcuts dans l'élément courant
        /// </summary>
        /// <returns>true si possible</returns>
        public bool Listen()
        {
            // Calling Listen twice subscribes the handlers twice, so each shortcut would run twice
            // per key press.
            _IsListening = true;
            // Alt+F4 does not go through here; it is handled by the KeyBinding added in
            // AddShortcut.
            _Current.KeyDown += new KeyEventHandler(_CurrentWindow_KeyDown);
            _Current.KeyUp += new KeyEventHandler(_CurrentWindow_KeyUp);
            return true;
        }

        /// <summary>
        /// Arrête l'écoute dans l'élément courant
        /// </summary>
        /// <returns>true si possible</returns>
        public bool UnListen()
        {
            // Removing a handler that is not subscribed is a no-op, so UnListen without Listen is
            // harmless.
            _IsListening = false;
            // A new delegate to the same instance method compares equal, so this removes the one
            // added in Listen.
            _Current.KeyDown -= new KeyEventHandler(_CurrentWindow_KeyDown);
            _Current.KeyUp -= new KeyEventHandler(_CurrentWindow_KeyUp);
            return true;
        }

        /// <summary>
        /// Event d'appui sur une touche du clavier
        /// </summary>
        /// <param name="sender">L'élément qui représente la fenêtre courante</param>
        /// <param name="e"></param>
        private void _CurrentWindow_KeyUp(object sender, KeyEventArgs e)
        {
            // Toujours pas prit en charge les TextBox car Ctrl + C, ... pas compatible
            if (e.OriginalSource is TextBox)
                return;

            // Event
            Key NewKey = e.Key;
            // Read from the keyboard state, not from the event, so it reflects modifiers still
            // held at release time.
            ModifierKeys NewModifiers = System.Windows.Input.Keyboard.Modifiers;

            // Manage ALT problem (System Key)
            if (NewKey == Key.System)
                NewKey = e.SystemKey;

            // Check if it has to remove modifier on key released
            if (NewKey.Equals(Key.LeftAlt) || NewKey.Equals(Key.RightAlt) || NewKey.Equals(Key.LeftCtrl) || NewKey.Equals(Key.RightCtrl) ||
                   NewKey.Equals(Key.LeftShift) || NewKey.Equals(Key.RightShift))
            {
                // Releasing a modifier itself reports the key alone, e.g. releasing Ctrl gives
                // (LeftCtrl, None).
                NewModifiers = ModifierKeys.None;
                // No need to recheck key as it may remove an official shortcut (Press CTRL + T, release Control, => return only T)
            }
            else
            {
                // Restores the raw key, so an Alt combination released here arrives as Key.System
                // and will not match a registered letter.
                NewKey = e.Key;
            }

            // Fire the good shortcut
            ShortcutKey NewShortcut = new ShortcutKey(NewKey, NewModifiers);
            // KeyUp only raises the event for subscribers; unlike KeyDown it does not call the
            // registered method.
            if (_Shortcuts.ContainsKey(NewShortcut) && this.KeyUp != null)
            {
                // The indexer is safe here because ContainsKey was checked just before.
                this.KeyUp(this, new ShortcutMgrEventArgs(NewShortcut, _Shortcuts[NewShortcut], e));
            }
        }

        /// <summary>
        /// Event d'appui sur une touche du clavier
        /// </summary>
        /// <param name="sender">L'élément qui représente la fenêtre courante</param>
        /// <param name="e"></param>
        private void _CurrentWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Toujours pas prit en charge les TextBox car Ctrl + C, ... pas compatible
            if (e.OriginalSource is TextBox)
                return;

            // Event
            Key NewKey = e.Key;
            // For Ctrl+T this gives (T, Control); pressing Ctrl alone gives (LeftCtrl, None).
            ModifierKeys NewModifiers = System.Windows.Input.Keyboard.Modifiers;

            // Manage ALT problem (System Key)
            if (NewKey == Key.System)
                NewKey = e.SystemKey;

            // Check if it has to remove modifier on key pressed
            if (NewKey.Equals(Key.LeftAlt) || NewKey.Equals(Key.RightAlt) || NewKey.Equals(Key.LeftCtrl) || NewKey.Equals(Key.RightCtrl) ||
                NewKey.Equals(Key.LeftShift) || NewKey.Equals(Key.RightShift))
            {
                // A lone modifier press is matched without modifiers, so registering (LeftCtrl,
                // None) fires on Ctrl itself.
                NewModifiers = ModifierKeys.None;
            }

            // Fire the good shortcut
            ShortcutKey NewShortcut = new ShortcutKey(NewKey, NewModifiers);
            // Unregistered combinations are ignored and the event keeps routing.
            if (_Shortcuts.ContainsKey(NewShortcut))
            {
                MethodContext NewMethCtx = _Shortcuts[NewShortcut];
                // The method was checked in AddShortcut to take (ShortcutKey, KeyEventArgs), so
                // this argument array matches it.
                NewMethCtx.Method.Invoke(NewMethCtx.Context, new object[] { NewShortcut, e });
            }
        }

    }
}
