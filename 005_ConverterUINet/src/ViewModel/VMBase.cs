using WindowsStyle;

namespace ConverterUINet.ViewModel
{
    /// <summary>
    /// Base for singleton view models: the constraint T: VMBase&lt;T&gt;, new() lets GetInstance
    /// build the derived type itself and call its Init override.
    /// </summary>
    public class VMBase<T>: Notifier where T: VMBase<T>, new()
    {
        protected bool _UpdateInProgress;
        private bool _IsEnabled;
        // contain the undoable state
        private bool _Undoable;

        private static T _Instance;

        public VMBase() : base()
        {
            _UpdateInProgress = false;
        }

        /// <summary>
        /// Singleton, Get The View Model Instance
        /// </summary>
        static public T GetInstance()
        {
            // Built lazily on the first call. Init runs once, right after construction, so derived
            // classes subscribe to manager events there.
            if (_Instance == null)
            {
                _Instance = new T();
                _Instance.Init();
            }

            return _Instance;
        }


        /// <summary>
        /// Init proc
        /// </summary>

        protected virtual void Init()
        {
        }

        /// <summary>
        /// Define the command ( undo / redo ) state during manipulations
        /// During a manipulation, the view model cannot be undoable
        /// </summary>
        public bool Undoable
        {
            get { return _Undoable; }
            set
            {
                _Undoable = value;
                OnPropertyChanged("Undoable");
            }
        }

        /// <summary>
        /// control the state of the enabled state of the view
        /// </summary>
        public virtual bool IsEnabled
        {
            get
            {
                return this._IsEnabled;
            }
            set
            {
                // Notifies only on a real change, so setting the same value twice raises IsEnabled
                // once.
                if (IsEnabled != value)
                {
                    _IsEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        /// <summary>
        /// Calle During a Manipulation
        /// </summary>
        public override void OnStartManipulation(object Sender)
        {
            Undoable = true;
        }

        /// <summary>
        /// Calle During after a Manipulation
        /// </summary>
        public override void OnStopManipulation(object Sender)
        {

        }

        /// <summary>
        /// Calle During a Manipulation
        /// </summary>
        public override void OnManipulate(object sender)
        {
            Undoable = false;
        }

    }
}
