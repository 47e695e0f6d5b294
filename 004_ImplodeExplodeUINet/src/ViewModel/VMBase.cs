/*
 * Base view model that gives each derived type T one lazily created instance through GetInstance,
 * and tracks IsEnabled and Undoable with change notifications. Because _Instance is static in the
 * generic type, VMWindowMain and VMWindowAbout each keep a separate instance.
 */
using System;
using WindowsStyle;

namespace ImplodeExplodeUINet.ViewModel
{
    public class VMBase<T> : Notifier where T : VMBase<T>, new()
    {
        #region SINGLETON

        private static T _Instance;

        private Boolean _IsEnabled;
        protected Boolean _UpdateInProgress;
        private Boolean _Undoable;

        public Boolean Undoable
        {
            get { return _Undoable; }
            set { _Undoable = value; OnPropertyChanged("Undoable"); }
        }

        public virtual Boolean IsEnabled
        {
            get { return _IsEnabled; }
            set
            {
                // Notification is raised only when the value actually changes.
                if (IsEnabled != value) { _IsEnabled = value; OnPropertyChanged("IsEnabled"); }
            }
        }

        public VMBase()
        {
            _UpdateInProgress = false;
        }

        /// <summary>
        /// The first call constructs T and then runs its Init override; later calls return the same
        /// object, so Init runs just once per T.
        /// </summary>
        public static T GetInstance()
        {
            if (_Instance == null)
            {
                _Instance = new T();
                _Instance.Init();
            }
            return _Instance;
        }

        protected virtual void Init()
        {
        }
        #endregion

        /// <summary>
        /// Undoable becomes true when a manipulation starts and false once OnManipulate is called.
        /// </summary>
        public override void OnStartManipulation(Object Sender)
        {
            Undoable = true;
        }

        public override void OnStopManipulation(Object Sender)
        {

        }

        public override void OnManipulate(Object sender)
        {
            Undoable = false;
        }
    }
}
