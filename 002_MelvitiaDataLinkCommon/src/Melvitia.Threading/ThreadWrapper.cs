using System.Threading;

namespace Melvitia.Threading
{
    /// <summary>
    /// One thread running ThreadBody until a stop is requested.
    /// </summary>
    public abstract class ThreadWrapper
    {
        private Thread thread;

        /// <summary>
        /// Set by Stop(); the body waits on it and returns once it is set.
        /// </summary>
        protected ManualResetEvent StopRequested { get; } = new ManualResetEvent(false);

        public void Start()
        {
            StopRequested.Reset();
            thread = new Thread(ThreadBody) { IsBackground = true, Name = GetType().Name };
            thread.Start();
        }

        public void Stop()
        {
            StopRequested.Set();
            thread?.Join();
        }

        protected abstract void ThreadBody();
    }
}
