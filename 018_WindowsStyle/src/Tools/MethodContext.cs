using System.Reflection;

namespace WindowsStyle.Tools
{
    /// <summary>
    /// A shortcut's handler: the method and the object it is called on.
    /// </summary>
    public class MethodContext
    {
        public MethodInfo Method { get; private set; }
        public object Context { get; private set; }

        public MethodContext(MethodInfo Method, object Context)
        {
            this.Method = Method;
            this.Context = Context;
        }
    }
}
