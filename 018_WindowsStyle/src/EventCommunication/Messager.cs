/*
 * Runs an in-process publish/subscribe hub. Callers register handlers for an action type of T
 * under a key object, and Publish calls every handler under that key whose action type equals the
 * published one, synchronously and in registration order. Each closed type T has its own singleton
 * with its own handler table, and the overloads without a key use that singleton as the key.
 * Subscriptions are stored as MessagerArgDuo records and found again by Id or by action type and
 * reference, with no locking around the table.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace WindowsStyle.EventCommunication {

    /// <summary>
    /// Message passed to each handler. The constructors without Arg or Refresh leave them null and
    /// false.
    /// </summary>
    public class MessagerArg<T> : EventArgs {
        public T ActionType {
            get {
                return _ActionType;
            }
            set {
                _ActionType = value;
            }
        }

        private T _ActionType;

        public object Arg {
            get {
                return _Arg;
            }
            set {
                _Arg = value;
            }
        }

        private object _Arg;

        public bool Refresh {
            get {
                return _Refresh;
            }
            set {
                _Refresh = value;
            }
        }

        private bool _Refresh;

        public MessagerArg(T ActionType) {
            this.ActionType = ActionType;
            Arg = null;
            Refresh = false;
        }

        public MessagerArg(T ActionType, object Arg) {
            this.ActionType = ActionType;
            this.Arg = Arg;
            Refresh = false;
        }

        public MessagerArg(T ActionType, object Arg, bool Refresh) {
            this.ActionType = ActionType;
            this.Arg = Arg;
            this.Refresh = Refresh;
        }
    }

    /// <summary>
    /// One subscription record, fixed at construction. It keeps the default reference equality,
    /// which Publish relies on to tell whether this exact record left the list.
    /// </summary>
    public class MessagerArgDuo<T> {
        public int Id {
            get {
                return _Id;
            }
        }

        private int _Id;

        public object Reference {
            get {
                return _Reference;
            }
        }

        private object _Reference;

        public Action<MessagerArg<T>> Action {
            get {
                return _Action;
            }
        }

        private Action<MessagerArg<T>> _Action;

        public T ActionType {
            get {
                return _ActionType;
            }
        }

        private T _ActionType;

        public MessagerArgDuo(int Id, object Reference, Action<MessagerArg<T>> Action, T ActionType) {
            _Id = Id;
            _Reference = Reference;
            _Action = Action;
            _ActionType = ActionType;
        }
    }

    public sealed class Messager<T> {
        /// <summary>
        /// A static field of a generic class exists once per type argument, so Messager&lt;int&gt;
        /// and Messager&lt;string&gt; keep separate tables.
        /// </summary>
        private static readonly Messager<T> _Instance = new Messager<T>();
        private static Messager<T> Instance {
            get {
                return _Instance;
            }
        }

        /// <summary>
        /// Maps a key object to its subscriptions in the order they were added.
        /// </summary>
        private Dictionary<object, List<MessagerArgDuo<T>>> GlobalDictionary;

        private Messager() {
            GlobalDictionary = new Dictionary<object, List<MessagerArgDuo<T>>>();
        }

        /// <summary>
        /// Returns the new Id, or -1 when an exception is swallowed, as with a null key, which
        /// Dictionary rejects.
        /// </summary>
        public static int Subscribe(T ActionType, object Reference, Action<MessagerArg<T>> Action, object Instance) {
            try {
                if (!Messager<T>.Instance.GlobalDictionary.ContainsKey(Instance))
                    Messager<T>.Instance.GlobalDictionary[Instance] = new List<MessagerArgDuo<T>>();

                // Ids count per key from the last entry: with Ids 1, 2 and 3 the next is 4, but
                // after Id 3 is removed the next is 3 again.
                int Id = 1;
                if (Messager<T>.Instance.GlobalDictionary[Instance].Count > 0)
                    Id = Messager<T>.Instance.GlobalDictionary[Instance].Last().Id + 1;
                MessagerArgDuo<T> NewArg = new MessagerArgDuo<T>(Id, Reference, Action, ActionType);
                if (!(Messager<T>.Instance.GlobalDictionary[Instance].Contains(NewArg))) {
                    Messager<T>.Instance.GlobalDictionary[Instance].Add(NewArg);
                    return Id;
                }
            }
            catch {
            }

            return -1;
        }

        public static int Subscribe(T ActionType, object Reference, Action<MessagerArg<T>> Action) {
            return Subscribe(ActionType, Reference, Action, Instance);
        }

        /// <summary>
        /// Registers under the singleton key with a null Reference, which Unsubscribe(ActionType,
        /// null) matches.
        /// </summary>
        public static int Subscribe(T ActionType, Action<MessagerArg<T>> Action) {
            return Subscribe(ActionType, null, Action, Instance);
        }

        public static bool Unsubscribe(T ActionType, object Reference, object Instance) {
            try {
                // Returns true whenever the key exists, even if nothing matched. Returns false for
                // an unknown key or a swallowed exception.
                if (Messager<T>.Instance.GlobalDictionary.ContainsKey(Instance)) {
                    List<int> Deletes = new List<int>();
                    for (int i = 0; i < Messager<T>.Instance.GlobalDictionary[Instance].Count(); i++) {
                        // A stored Reference may be null, so the static comparison is used.
                        if (Messager<T>.Instance.GlobalDictionary[Instance][i].ActionType.Equals(ActionType) && object.Equals(Messager<T>.Instance.GlobalDictionary[Instance][i].Reference, Reference)) {
                            // Indexes are gathered first and removed from the highest down, so
                            // each removal leaves the lower saved indexes valid: matches at 1 and
                            // 3 are removed as 3, then 1.
                            Deletes.Add(i);
                        }
                    }

                    // Delete
                    for (int i = Deletes.Count - 1; i >= 0; i--)
                        Messager<T>.Instance.GlobalDictionary[Instance].RemoveAt(Deletes[i]);
                    return true;
                }
            }
            catch {
            }

            return false;
        }

        public static bool Unsubscribe(T ActionType, object Reference) {
            return Unsubscribe(ActionType, Reference, Instance);
        }

        /// <summary>
        /// Searches only the list under the singleton key, so subscriptions made with an explicit
        /// key are not found here. Returns true whenever that list exists.
        /// </summary>
        public static bool Unsubscribe(int Id) {
            try {
                if (Instance.GlobalDictionary.ContainsKey(Instance)) {
                    for (int i = 0; i < Instance.GlobalDictionary[Instance].Count(); i++) {
                        if (Instance.GlobalDictionary[Instance][i].Id.Equals(Id)) {
                            Instance.GlobalDictionary[Instance].RemoveAt(i);
                        }
                    }
                    return true;
                }
            }
            catch {

            }

            return false;
        }

        /// <summary>
        /// Handlers run on the caller's thread, and their exceptions are not caught here. Count is
        /// read again on each pass, so handlers added while publishing are also reached.
        /// </summary>
        public static void Publish(MessagerArg<T> Arg, object Instance) {
            // Publishing under a key nobody subscribed with does nothing.
            if (Messager<T>.Instance.GlobalDictionary.ContainsKey(Instance)) {
                for (int i = 0; i < Messager<T>.Instance.GlobalDictionary[Instance].Count(); i++) {
                    if (Messager<T>.Instance.GlobalDictionary[Instance][i].ActionType.Equals(Arg.ActionType)) {
                        MessagerArgDuo<T> Current = Messager<T>.Instance.GlobalDictionary[Instance][i];
                        Current.Action(Arg);
                        // A handler that unsubscribed itself shifted the list; step back so the
                        // next entry is not skipped.
                        if (!Messager<T>.Instance.GlobalDictionary[Instance].Contains(Current))
                            i--;
                    }
                }
            }
        }

        public static void Publish(MessagerArg<T> Arg) {
            Publish(Arg, Instance);
        }
    }
}
