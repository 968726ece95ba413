/*
 * Defines a letter-consumer contract and an abstract thread base that queues incoming letters and
 * signals an auto-reset event. Any producer thread may call ConsumeLetter. The queue and the wait
 * handle are protected fields, and derived classes are left to wait on the handle and drain the
 * queue.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;

using Melvitia.Threading;

namespace Melvitia.DataLinkCommon
{
    public interface ILetterConsumer
    {
        void ConsumeLetter(Letter letter);
    }

    public abstract class ConsumerThread : ThreadWrapper , ILetterConsumer, IDisposable
    {
        protected ConcurrentQueue<Letter> consumerQueue;
        protected AutoResetEvent consumerQueueWaitHandle;

        public ConsumerThread()
        {
            consumerQueue = new ConcurrentQueue<Letter>();
            consumerQueueWaitHandle = new AutoResetEvent(false);
        }

        #region ILetterConsumer
        public void ConsumeLetter(Letter letter)
        {
            consumerQueue.Enqueue(letter);
            // Set comes after Enqueue so a waiter that wakes up always finds the letter. An
            // AutoResetEvent holds only one signal, so several letters queued before a wait wake
            // it only once, and the consumer must drain the whole queue each time.
            consumerQueueWaitHandle.Set();
        }
        #endregion

        #region IDisposable
        #region IDisposable standard
        private bool disposed = false;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                // Only the wait handle holds an unmanaged resource, and the queue needs no
                // disposal.
                consumerQueueWaitHandle.Dispose();
            }

            disposed = true;
        }
        #endregion
        #endregion
    }
}
