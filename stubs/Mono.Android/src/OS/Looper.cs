// Stand-in for Android.OS.Looper, Handler and MessageQueue: a thread's message loop. The host
// (the device stand-in) prepares the main looper on its UI thread and runs it; Handlers post work
// to it, now or after a delay, and idle handlers run each time its queue drains.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
    public sealed class Looper
    {
        [ThreadStatic]
        private static Looper _current;

        private static Looper _main;

        private Looper()
        {
            Thread = Thread.CurrentThread;
            Queue = new MessageQueue();
        }

        /// <summary>The looper of the app's main (UI) thread.</summary>
        public static Looper MainLooper => Volatile.Read(ref _main);

        public Thread Thread { get; }

        public MessageQueue Queue { get; }

        public bool IsCurrentThread => Thread == Thread.CurrentThread;

        /// <summary>The looper of the calling thread, null when it has none.</summary>
        public static Looper MyLooper() => _current;

        public static void Prepare()
        {
            if (_current != null)
            {
                throw new InvalidOperationException("Only one Looper may be created per thread.");
            }
            _current = new Looper();
        }

        /// <summary>Makes the calling thread's new looper the app's main looper.</summary>
        public static void PrepareMainLooper()
        {
            Prepare();
            Volatile.Write(ref _main, _current);
        }

        /// <summary>Runs the calling thread's queue until <see cref="Quit"/>.</summary>
        public static void Loop()
        {
            (_current ?? throw new InvalidOperationException("No Looper; Looper.Prepare() wasn't called on this thread.")).Queue.Run();
        }

        /// <summary>Stops the loop; messages still queued are dropped.</summary>
        public void Quit()
        {
            Queue.Quit();
        }
    }

    public class Handler : Java.Lang.Object
    {
        public Handler(Looper looper)
        {
            Looper = looper ?? throw new ArgumentNullException(nameof(looper));
        }

        public Looper Looper { get; }

        /// <summary>Queues the action; false when the looper has quit.</summary>
        public bool Post(Action action) => PostDelayed(action, 0);

        public bool PostDelayed(Action action, long delayMillis)
        {
            return Looper.Queue.Enqueue(action, Math.Max(0, delayMillis));
        }
    }

    public sealed class MessageQueue
    {
        private readonly object _lock = new object();
        private readonly PriorityQueue<Action, (long Due, long Sequence)> _messages = new PriorityQueue<Action, (long, long)>();
        private readonly List<IIdleHandler> _idleHandlers = new List<IIdleHandler>();
        private long _sequence;
        private bool _quitting;
        private bool _dispatching;
        private bool _waiting;
        private bool _idleHandlersDue;
        private long _lastActivity = Now;

        /// <summary>Told each time the queue drains; returning false removes the handler.</summary>
        public interface IIdleHandler
        {
            bool QueueIdle();
        }

        /// <summary>
        /// Whether the loop is waiting with no message due now, i.e. nothing runs on the thread.
        /// </summary>
        public bool IsIdle
        {
            get
            {
                lock (_lock)
                {
                    return _waiting && !_dispatching && !DueNow(Now);
                }
            }
        }

        /// <summary>The milliseconds until the next queued message is due; null when none is queued.</summary>
        internal long? NextDueInMillis
        {
            get
            {
                lock (_lock)
                {
                    return _messages.TryPeek(out _, out var key) ? Math.Max(0, key.Due - Now) : (long?)null;
                }
            }
        }

        /// <summary>When the last message or idle pass ended (Environment.TickCount64).</summary>
        internal long LastActivity
        {
            get
            {
                lock (_lock)
                {
                    return _lastActivity;
                }
            }
        }

        private static long Now => Environment.TickCount64;

        public void AddIdleHandler(IIdleHandler handler)
        {
            lock (_lock)
            {
                _idleHandlers.Add(handler);
                _idleHandlersDue = true;
                Monitor.PulseAll(_lock);
            }
        }

        public void RemoveIdleHandler(IIdleHandler handler)
        {
            lock (_lock)
            {
                _idleHandlers.Remove(handler);
            }
        }

        internal bool Enqueue(Action action, long delayMillis)
        {
            lock (_lock)
            {
                if (_quitting)
                {
                    return false;
                }
                _messages.Enqueue(action, (Now + delayMillis, _sequence++));
                Monitor.PulseAll(_lock);
                return true;
            }
        }

        internal void Quit()
        {
            lock (_lock)
            {
                _quitting = true;
                _messages.Clear();
                Monitor.PulseAll(_lock);
            }
        }

        /// <summary>
        /// Runs each message when it is due, in order, and the idle handlers whenever the queue
        /// has drained after some work. An exception that escapes goes to
        /// <see cref="AndroidEnvironment.UnhandledExceptionRaiser"/>.
        /// </summary>
        internal void Run()
        {
            while (true)
            {
                Action message = null;
                List<IIdleHandler> idleHandlers = null;
                lock (_lock)
                {
                    while (message == null && idleHandlers == null)
                    {
                        if (_quitting)
                        {
                            return;
                        }
                        var now = Now;
                        if (DueNow(now))
                        {
                            message = _messages.Dequeue();
                        }
                        else if (_idleHandlersDue)
                        {
                            _idleHandlersDue = false;
                            idleHandlers = new List<IIdleHandler>(_idleHandlers);
                        }
                        else
                        {
                            var timeout = _messages.TryPeek(out _, out var key) ? (int)Math.Min(int.MaxValue, key.Due - now) : Timeout.Infinite;
                            _waiting = true;
                            Monitor.Wait(_lock, timeout);
                            _waiting = false;
                        }
                    }
                    _dispatching = true;
                }
                try
                {
                    if (message != null)
                    {
                        message();
                    }
                    else
                    {
                        foreach (var handler in idleHandlers)
                        {
                            if (!handler.QueueIdle())
                            {
                                RemoveIdleHandler(handler);
                            }
                        }
                    }
                }
                catch (Exception e) when (AndroidEnvironment.Raise(e))
                {
                }
                finally
                {
                    lock (_lock)
                    {
                        _dispatching = false;
                        _lastActivity = Now;
                        _idleHandlersDue |= message != null;
                    }
                }
            }
        }

        private bool DueNow(long now)
        {
            return _messages.TryPeek(out _, out var key) && key.Due <= now;
        }
    }
}
