// Part of the device stand-in: the phone's main (UI) thread. It runs the app's main looper with a
// SynchronizationContext on it, so posted work, Forms' dispatch and timers, and await
// continuations all run there, one at a time; and it tells when the app has settled.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.OS;
using Android.Runtime;

namespace AndroidHost
{
    internal sealed class MainThread : IDisposable
    {
        /// <summary>Work due this soon (a timer, an animation frame) keeps the app busy.</summary>
        private const long SoonMillis = 500;

        /// <summary>How long the looper must have been quiet for the app to have settled.</summary>
        private const long QuietMillis = 100;

        /// <summary>The quiet needed while an async void method (a command, the app start) still awaits.</summary>
        private const long AwaitingQuietMillis = 1000;

        private readonly Thread _thread;
        private readonly List<Exception> _crashes = new List<Exception>();
        private Looper _looper;
        private Handler _handler;
        private MainSynchronizationContext _context;

        public MainThread()
        {
            HttpRequests.Track();
            AndroidEnvironment.UnhandledExceptionRaiser += OnUnhandledException;
            using (var ready = new ManualResetEventSlim())
            {
                _thread = new Thread(() =>
                {
                    Looper.PrepareMainLooper();
                    _looper = Looper.MyLooper();
                    _handler = new Handler(_looper);
                    _context = new MainSynchronizationContext(_handler);
                    SynchronizationContext.SetSynchronizationContext(_context);
                    ready.Set();
                    Looper.Loop();
                })
                {
                    IsBackground = true,
                    Name = "main"
                };
                _thread.Start();
                ready.Wait();
            }
        }

        public Handler Handler => _handler;

        /// <summary>The exceptions that escaped the app's code on this thread, which end an app on Android.</summary>
        public IReadOnlyList<Exception> Crashes
        {
            get
            {
                lock (_crashes)
                {
                    return _crashes.ToArray();
                }
            }
        }

        public void Crash(Exception exception)
        {
            lock (_crashes)
            {
                _crashes.Add(exception);
            }
        }

        /// <summary>Runs the function on this thread and returns its result or rethrows its exception.</summary>
        public T Invoke<T>(Func<T> function)
        {
            if (_looper.IsCurrentThread)
            {
                return function();
            }
            T result = default;
            ExceptionDispatchInfo failure = null;
            using (var done = new ManualResetEventSlim())
            {
                var posted = _handler.Post(() =>
                {
                    try
                    {
                        result = function();
                    }
                    catch (Exception e)
                    {
                        failure = ExceptionDispatchInfo.Capture(e);
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                if (!posted)
                {
                    throw new AndroidDeviceException("The phone is switched off.");
                }
                done.Wait();
            }
            failure?.Throw();
            return result;
        }

        /// <summary>
        /// Waits until the app has settled: nothing runs or is due on the looper within
        /// <see cref="SoonMillis"/>, no HTTP request is in flight, and the looper has been quiet
        /// for <see cref="QuietMillis"/>, or <see cref="AwaitingQuietMillis"/> while an async
        /// void method still awaits. False when the timeout passes first.
        /// </summary>
        public bool WaitForIdle(TimeSpan timeout)
        {
            var clock = Stopwatch.StartNew();
            while (!IsSettled())
            {
                if (clock.Elapsed > timeout)
                {
                    return false;
                }
                Thread.Sleep(10);
            }
            return true;
        }

        public void Dispose()
        {
            _looper.Quit();
            _thread.Join(TimeSpan.FromSeconds(5));
            AndroidEnvironment.UnhandledExceptionRaiser -= OnUnhandledException;
        }

        private bool IsSettled()
        {
            var queue = _looper.Queue;
            if (!queue.IsIdle || queue.NextDueInMillis < SoonMillis || HttpRequests.InFlight > 0)
            {
                return false;
            }
            var quiet = _context.PendingOperations > 0 ? AwaitingQuietMillis : QuietMillis;
            return Environment.TickCount64 - queue.LastActivity >= quiet;
        }

        private void OnUnhandledException(object sender, RaiseThrowableEventArgs e)
        {
            if (Thread.CurrentThread == _thread)
            {
                Crash(e.Exception);
                e.Handled = true;
            }
        }

        /// <summary>Posts to the main looper, and counts the async void methods still running.</summary>
        private sealed class MainSynchronizationContext : SynchronizationContext
        {
            private readonly Handler _handler;
            private int _pendingOperations;

            public MainSynchronizationContext(Handler handler)
            {
                _handler = handler;
            }

            public int PendingOperations => Volatile.Read(ref _pendingOperations);

            public override void Post(SendOrPostCallback d, object state)
            {
                _handler.Post(() => d(state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (_handler.Looper.IsCurrentThread)
                {
                    d(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    _handler.Post(() =>
                    {
                        try
                        {
                            d(state);
                        }
                        finally
                        {
                            done.Set();
                        }
                    });
                    done.Wait();
                }
            }

            public override void OperationStarted() => Interlocked.Increment(ref _pendingOperations);

            public override void OperationCompleted() => Interlocked.Decrement(ref _pendingOperations);

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    /// <summary>
    /// Counts the app's HTTP requests in flight, from the events HttpClient reports to its
    /// diagnostic listener.
    /// </summary>
    internal sealed class HttpRequests : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        private static int _tracking;
        private static int _inFlight;

        public static int InFlight => Volatile.Read(ref _inFlight);

        public static void Track()
        {
            if (Interlocked.Exchange(ref _tracking, 1) == 0)
            {
                DiagnosticListener.AllListeners.Subscribe(new HttpRequests());
            }
        }

        public void OnNext(DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener")
            {
                // Only the request and response events: no activity is started, so nothing is added to the requests.
                listener.Subscribe(this, name => name == "System.Net.Http.Request" || name == "System.Net.Http.Response");
            }
        }

        public void OnNext(KeyValuePair<string, object> e)
        {
            if (e.Key == "System.Net.Http.Request")
            {
                Interlocked.Increment(ref _inFlight);
            }
            else if (e.Key == "System.Net.Http.Response")
            {
                Interlocked.Decrement(ref _inFlight);
            }
        }

        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }
    }
}
