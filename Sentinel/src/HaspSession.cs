/*
 * Pairs a Hasp handle with the HaspRuntime that created it; disposing asks the runtime to log this
 * session out and disposes the handle only when that logout returns true.
 */
using Aladdin.HASP;

namespace Sentinel
{
    public class HaspSession : System.IDisposable
    {
        internal Hasp _hasp;
        internal HaspRuntime _runtime;
        private bool _disposed;

        public bool Valid { get; } = true;

        internal HaspSession(HaspRuntime runtime, Hasp hasp)
        {
            _hasp = hasp;
            _runtime = runtime;
            _disposed = false;
        }

        public static HaspSession DebugNew(HaspRuntime runtime)
        {
            return new HaspSession(runtime, null);
        }

        public virtual void Dispose(bool disposing)
        {
            // Repeat Dispose calls return here, so Logout runs at most once per session.
            if (_disposed)
                return;

            if (disposing && _runtime.Logout(this))
            {
                _hasp.Dispose();
            }

            _disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
