using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Threading;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Windows;
using WindowsStyle.Tools;

namespace WindowsStyle
{
    /// <summary>
    /// Classe de base dédiée à la mise à jour des informations descriptives de l'interface utilisateur.
    /// </summary>
    public class Notifier : INotifier
    {
        /// <summary>
        /// Evénement déclanché lorsqu'une information descriptive de l'interface est modifiée
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private System.Collections.Queue _Property;
        private EventHandler _Rendering;
        private bool _IsDisposed;
        private bool _IsInitialized;

        private object _ParentUI;

        /// <summary>
        /// true si la classe a été "disposé"
        /// </summary>
        public bool IsDisposed { get { return _IsDisposed; } }

        /// <summary>
        /// true si la classe a été intialisée.
        /// </summary>
        public bool IsInitialized { get { return _IsInitialized; } }


        /// <summary>
        /// Constructeur de base
        /// </summary>
        public Notifier()
        {
            _IsInitialized = false;
            _IsDisposed = false;
            // The constructor subscribes at once, so queued names are raised even before
            // Initialise is called.
            _Rendering = CreateWeakRenderingHandler(new WeakReference(this));
            CompositionTarget.Rendering+=_Rendering;
            _Property = new Queue();
        }

        /// <summary>
        /// Destructeur de la classe
        /// </summary>
        ~Notifier()
        {
            // Cleanup is handed to DispatcherHelper instead of running directly on the finalizer
            // thread.
            DispatcherHelper.LaunchDispatcherAction(() => {
                if (!_IsDisposed && _IsInitialized)
                {
                    this.Dispose();
                }
                // Also covers the case where Dispose was skipped because the instance was never
                // initialised. Removing a handler that is not attached has no effect.
                if (_Rendering != null)
                    CompositionTarget.Rendering -= _Rendering;
            });
        }


        // ************************************************************************

        /// <summary>
        /// Valide si l'objet peut-être initialisé
        /// </summary>
        /// <returns>true si l'initialisation est possible</returns>
        public virtual bool CanInitialize()
        {
            return (!_IsInitialized);
        }
        /// <summary>
        /// Initialise la classe.
        /// </summary>
        public virtual void Initialise()
        {
            if (!CanInitialize()) return;
            if (_IsInitialized) return;
            _IsInitialized = true;
            // Subscribes again only after a previous Dispose. A new instance is already subscribed
            // by the constructor.
            if (_IsDisposed)
                CompositionTarget.Rendering += _Rendering;
            _IsDisposed = false;
        }

        // ************************************************************************

        /// <summary>
        /// Valide la possibilité de "disposé" la classe
        /// </summary>
        /// <returns>true si la déstruction est possible</returns>
        public virtual bool CanDispose()
        {
            return (!_IsDisposed);
        }

        /// <summary>
        /// "Dispose" la classe.
        /// </summary>
        public virtual void Dispose()
        {
            if (!CanDispose()) return;
            // Clearing this flag lets a later Initialise bring a disposed instance back to life.
            _IsInitialized = false;
            if (_IsDisposed) return;
            _IsDisposed = true;
            CompositionTarget.Rendering -= _Rendering;
        }

        /// <summary>
        /// Holds the notifier only through a weak reference, so the static rendering event does not
        /// keep it alive. Once the target is collected, the handler removes itself on the next
        /// frame.
        /// </summary>
        private static EventHandler CreateWeakRenderingHandler(WeakReference weak)
        {
            // Declared before it is assigned so the lambda can refer to itself when it
            // unsubscribes.
            EventHandler handler = null;
            handler = (s, e) =>
            {
                Notifier target = weak.Target as Notifier;
                if (target != null)
                    target.CompositionTarget_Rendering(s, e);
                else
                    CompositionTarget.Rendering -= handler;
            };
            return handler;
        }

        #region Property Changed Callback

        /// <summary>
        /// Raises at most one queued name per rendered frame, so N pending changes are delivered
        /// over N frames. With no subscriber, the queue is kept until one attaches.
        /// </summary>
        void CompositionTarget_Rendering(object sender, EventArgs e)
        {
            // Exceptions from subscribers are discarded and never leave the rendering callback.
            // The name already dequeued is not raised again.
            try
            {
                if (_Property != null && _Property.Count > 0)
                {
                    PropertyChangedEventHandler Handler = this.PropertyChanged;
                    if (Handler != null)
                    {
                        // Formatting turns a null entry into an empty string. An empty name tells
                        // listeners that every property changed.
                        String name = string.Format("{0}", _Property.Dequeue());
                        Handler(this, new PropertyChangedEventArgs(name));
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// A name already waiting is not queued twice, so repeated changes before the next frame
        /// give one notification.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (!_Property.Contains(propertyName))
            {
                _Property.Enqueue(propertyName);
            }
        }
        protected virtual void OnPropertyChanged()
        {
            OnPropertyChanged(String.Empty);
        }

        #endregion

        #region LowMemory Gestion

        /// <summary>
        /// Méthode appélée au moment de  l'appel de la classe LowMemory
        /// </summary>
        /// <param name="Sender">La classe appélante</param>
        public virtual void OnStartManipulation(object Sender)
        {

        }

        /// <summary>
        /// Méthode appélée par la classe LowMemory
        /// </summary>
        /// <param name="Sender">La classe appélante</param>
        public virtual void OnStopManipulation(object Sender)
        {

        }
        #endregion

        /// <summary>
        /// Fonction appellée lors de la fin d'une manipulation
        /// </summary>
        /// <param name="sender">Objet source</param>
        public virtual void OnManipulate(object sender) { }

        /// <summary>
        /// Retourne l'UI parent au format, Window
        /// </summary>
        /// <typeparam name="T">Type  de lUI attendue</typeparam>
        /// <returns></returns>
        public T GetParentUIAs<T>() where T : class
        {
            // Returns null when no parent was set or the parent is not a T.
            return _ParentUI as T;
        }
        /// <summary>
        /// Ajoute une IU parent à l'objet
        /// </summary>
        /// <param name="Parent">objet parent</param>
        public void SetParentUI(object Parent)
        {
            _ParentUI = Parent;
        }

    }
}
