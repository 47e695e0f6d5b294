/*
 * Calls public methods on a plugin object by name through reflection, and pairs that wrapper with
 * a port number. PluginObject keeps the instance and type it is built with, and PluginLauncher
 * only stores and returns the wrapper and port.
 */
namespace AlhenaUINet.Wrapper
{
    public class PluginObject
    {
        private System.Type _PuginType;
        private object _Instance;

        public object Instance
        {
            get
            {
                return _Instance;
            }

            set
            {
                _Instance = value;
            }
        }

        public System.Type PuginType
        {
            get
            {
                return _PuginType;
            }

            set
            {
                _PuginType = value;
            }
        }

        public PluginObject(object Instance, System.Type PuginType)
        {
            this.Instance = Instance;
            this.PuginType = PuginType;
        }

        /// <summary>
        /// Finds a public method on the stored type by name. It returns null when no such method
        /// exists, and null also comes back from void methods. Several public overloads with the
        /// name make GetMethod throw.
        /// </summary>
        public object Invoke(string MethodName, object[] Params)
        {
            System.Reflection.MethodInfo method = PuginType.GetMethod(MethodName);
            if (method != null)
            {
                return method.Invoke(Instance, Params);
            }
            return null;
        }
        /// <summary>
        /// The lookup is the same, but the as cast turns a result that is not a T into null.
        /// </summary>
        public T Invoke<T>(string MethodName, object[] Params) where T : class
        {
            System.Reflection.MethodInfo method = PuginType.GetMethod(MethodName);
            if (method != null)
            {
                return method.Invoke(Instance, Params) as T;
            }
            return null;
        }
    }

    public class PluginLauncher
    {
        private PluginObject mPlugin;
        /// <summary>
        /// Stored as given, with no range check.
        /// </summary>
        private int mPortNumber;

        public PluginLauncher(PluginObject inPlugin, int inPortNumber)
        {
            mPlugin = inPlugin;
            mPortNumber = inPortNumber;
        }

        public PluginObject GetPlugin()
        {
            return mPlugin;
        }

        public int GetPortNumber()
        {
            return mPortNumber;
        }
    }
}
