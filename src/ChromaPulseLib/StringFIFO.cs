/*
 * A string queue paired with an AutoResetEvent: Enqueue adds an item and signals, Clear empties
 * the queue and resets the signal, both under a lock on the instance, so a consumer can wait on
 * NewDataEvent and then dequeue.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace ChromaPulseLib
{
    //Each ReceiveThread will have a StringFIFO that will contain data that's read
    //from the TCP socket.
    // ---------------------------------------------------------------------------
    public class StringFIFO : Queue<string>, IDisposable
    {
        private AutoResetEvent _newDataEvent = new AutoResetEvent(false);

        public StringFIFO(int capacity)
            : base(capacity)
        {
        }

        public AutoResetEvent NewDataEvent
        {
            get { return _newDataEvent; }
        }

        /// <summary>
        /// Clear and Enqueue hide rather than override the Queue methods, so calls through a
        /// Queue&lt;string&gt; reference skip the lock and the event.
        /// </summary>
        public new void Clear()
        {
            lock (this)
            {
                base.Clear();
                _newDataEvent.Reset();
            }
        }

        public new void Enqueue(string item)
        {
            lock (this)
            {
                base.Enqueue(item);
                // Signaling after the item is in the queue means a woken waiter finds it there.
                _newDataEvent.Set();
            }
        }

        bool disposed = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // The event is closed only on explicit Dispose, never from the finalizer.
                if (disposing && _newDataEvent != null)
                    _newDataEvent.Close();
                disposed = true;
            }
        }

        // so you can 'using' it..
        // -------------------------------------------------------------------------------------------------
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // ..or let the GC release it
        // -------------------------------------------------------------------------------------------------
        ~StringFIFO()
        {
            Dispose(false);
        }
    }
}
