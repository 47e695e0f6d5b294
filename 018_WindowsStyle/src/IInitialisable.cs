/*
 * Disposable objects that also need an explicit Initialise call.
 */
using System;

namespace WindowsStyle
{
    public interface IInitialisable : IDisposable
    {
        void Initialise();
    }
}
