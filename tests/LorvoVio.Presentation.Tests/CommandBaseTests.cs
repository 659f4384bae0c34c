/*
 * Checks four command bases against the app's analytics and error handling, registered in
 * Mvx.IoCProvider with recording doubles for the analytics agent, the alert and the busy overlay.
 * TestCommand builds one subclass of each base around a given task. Each test calls Execute, which
 * does not wait, then awaits LastCallEnded, which completes when a tracked call reports its end.
 * The first theory checks a command is disabled and tracked while its task is pending, then
 * enabled again. The second checks a thrown exception is reported once as critical and shown as
 * one alert.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LorvoVio.Presentation;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.ProcessingActivity;
using MvvmCross;
using Obsato.DotNetStandard.DataTypes;
using Obsato.Xamarin.Platform;
using Xamarin.Library.Analytics.AppDynamics;
using Xunit;

namespace LorvoVio.Presentation.Tests
{
    /// <summary>
    /// The command bases as the app joins them: analytics through AnalyticsAppDynamics and errors
    /// through ExceptionHandler, both resolved from Mvx.IoCProvider. The analytics agent, the
    /// alert and the busy overlays are recording doubles.
    /// </summary>
    public class CommandBaseTests
    {
        private readonly RecordingAppDynamics _appDynamics = new RecordingAppDynamics();
        private readonly RecordingAlert _alert = new RecordingAlert();
        private readonly RecordingOverlay _overlay = new RecordingOverlay();

        /// <summary>
        /// IAppDynamics is registered first, and the same analytics object goes to
        /// ExceptionHandler, so call tracking and critical errors both reach the recording agent.
        /// </summary>
        public CommandBaseTests()
        {
            var ioc = Mvx.IoCProvider;
            ioc.RegisterSingleton<IAppDynamics>(_appDynamics);
            var analytics = new AnalyticsAppDynamics();
            analytics.Initialize();
            ioc.RegisterSingleton<IHandleAnalytics>(analytics);
            ioc.RegisterSingleton<IAlert>(_alert);
            ioc.RegisterSingleton<IExceptionHandler>(new ExceptionHandler(analytics, _alert));
            // One overlay object plays both busy views, so IsShowing is true whichever kind a
            // command uses.
            ioc.RegisterSingleton<IActivityIndicator>(_overlay);
            ioc.RegisterSingleton<IActivityProcessing>(_overlay);
        }

        [Theory]
        [InlineData(nameof(CommandBaseAsynchronous), false)]
        [InlineData(nameof(CommandBaseActivityIndicatorAsync), true)]
        [InlineData(nameof(CommandBaseActivityProcessAsync), true)]
        public async Task Command_IsDisabledWhileItRuns_ThenEnabledWithItsCallEnded(string kind, bool showsOverlay)
        {
            // The task stays pending until SetResult, holding the command mid-run for the first
            // asserts.
            var work = new TaskCompletionSource<bool>();
            var command = TestCommand.Create(kind, () => work.Task);

            // Execute returns without waiting for the work, so the asserts below run while it is
            // still pending.
            command.Execute(null);

            Assert.False(command.CanExecute(null));
            // Only the two activity bases show an overlay; CommandBaseAsynchronous runs without
            // one.
            Assert.Equal(showsOverlay, _overlay.IsShowing);
            // The tracked call is named by the command's runtime type, here a nested TestCommand
            // class.
            Assert.Equal(new[] { command.GetType().FullName }, _appDynamics.OpenCalls());

            work.SetResult(true);
            // Completes when a tracker reports its end, after which the command should be enabled
            // and the overlay hidden.
            await _appDynamics.LastCallEnded;

            Assert.True(command.CanExecute(null));
            Assert.False(_overlay.IsShowing);
            Assert.Empty(_appDynamics.OpenCalls());
            Assert.Empty(_alert.Shown);
        }

        [Theory]
        [InlineData(nameof(CommandBaseSynchronous), true)]
        [InlineData(nameof(CommandBaseAsynchronous), true)]
        [InlineData(nameof(CommandBaseActivityIndicatorAsync), true)]
        [InlineData(nameof(CommandBaseActivityProcessAsync), false)]
        public async Task Command_HandsAFailureToTheExceptionHandler(string kind, bool fromGateway)
        {
            // A GatewayException's message is shown as it is, while other exceptions get the
            // general message. The activity-process case uses a NullReferenceException to check
            // that fallback.
            Exception failure = fromGateway ? new GatewayException("Insufficient funds") : new NullReferenceException();
            // The delegate throws when called rather than returning a faulted task, so the throw
            // happens inside the command's implementation method itself.
            var command = TestCommand.Create(kind, () => throw failure);

            command.Execute(null);
            await _appDynamics.LastCallEnded;

            // Assert.Single also proves the failure was reported only once.
            Assert.Same(failure, Assert.Single(_appDynamics.CriticalErrors));
            var alert = Assert.Single(_alert.Shown);
            Assert.Equal(fromGateway ? "Insufficient funds" : "We could not complete your request. Please try again.", alert);
            Assert.True(command.CanExecute(null));
            Assert.False(_overlay.IsShowing);
        }

        /// <summary>
        /// One command of each base, running the given work.
        /// </summary>
        private static class TestCommand
        {
            /// <summary>
            /// Any other kind falls through to the activity-process command.
            /// </summary>
            public static CommandBase Create(string kind, Func<Task> work)
            {
                switch (kind)
                {
                    case nameof(CommandBaseSynchronous): return new Synchronous(work);
                    case nameof(CommandBaseAsynchronous): return new Asynchronous(work);
                    case nameof(CommandBaseActivityIndicatorAsync): return new ActivityIndicator(work);
                    default: return new ActivityProcess(work);
                }
            }

            private class Synchronous : CommandBaseSynchronous
            {
                private readonly Func<Task> _work;
                public Synchronous(Func<Task> work) => _work = work;
                /// <summary>
                /// The returned task is dropped, so with work that throws, the exception comes from
                /// this call.
                /// </summary>
                public override void ExecuteImplementation(object parameter) => _work();
            }

            private class Asynchronous : CommandBaseAsynchronous
            {
                private readonly Func<Task> _work;
                public Asynchronous(Func<Task> work) => _work = work;
                public override Task ExecuteImplementationAsync(object parameter) => _work();
            }

            private class ActivityIndicator : CommandBaseActivityIndicatorAsync
            {
                private readonly Func<Task> _work;
                public ActivityIndicator(Func<Task> work) => _work = work;
                public override Task ExecuteImplementationAsync(object parameter) => _work();
            }

            private class ActivityProcess : CommandBaseActivityProcessAsync
            {
                private readonly Func<Task> _work;
                public ActivityProcess(Func<Task> work) => _work = work;
                public override Task ExecuteImplementationAsync(object parameter) => _work();
            }
        }

        private class RecordingAppDynamics : IAppDynamics
        {
            private readonly List<Tracker> _calls = new List<Tracker>();
            /// <summary>
            /// RunContinuationsAsynchronously keeps the awaiting test from continuing inside
            /// ReportCallEnded. It is never reset, so it completes at the first ended call; each
            /// test builds its own recorder.
            /// </summary>
            private TaskCompletionSource<bool> _lastCallEnded = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

            public List<Exception> CriticalErrors { get; } = new List<Exception>();

            public Task LastCallEnded => _lastCallEnded.Task;

            /// <summary>
            /// Class names of trackers not yet ended, in the order their calls began.
            /// </summary>
            public List<string> OpenCalls() => _calls.FindAll(c => !c.Ended).ConvertAll(c => c.ClassName);

            public IAppDynamicsCallTracker LogBeginCall(string className, string methodName, params object[] arguments)
            {
                var tracker = new Tracker(this, className);
                _calls.Add(tracker);
                return tracker;
            }

            public void ReportCriticalError(Exception exception) => CriticalErrors.Add(exception);

            public void SetUserData(string key, string value) { }
            public void LeaveBreadcrumb(string breadcrumb) { }
            public void ReportWarningError(Exception exception) { }
            public void ReportInfoError(Exception exception) { }
            public IAppDynamicsHttpTracker CreateHttpTracker() => null;

            private class Tracker : IAppDynamicsCallTracker
            {
                private readonly RecordingAppDynamics _owner;
                public Tracker(RecordingAppDynamics owner, string className) { _owner = owner; ClassName = className; }
                public string ClassName { get; }
                public bool Ended { get; private set; }

                public void ReportCallEnded()
                {
                    Ended = true;
                    // TrySetResult, because several calls can end and only the first one completes
                    // the task.
                    _owner._lastCallEnded.TrySetResult(true);
                }
            }
        }

        private class RecordingAlert : IAlert
        {
            public List<string> Shown { get; } = new List<string>();

            /// <summary>
            /// The handler is only expected to use the four-string Show, so the other overloads
            /// throw and any other use fails the test.
            /// </summary>
            public Task Show(string title, string message, IAlertAction acceptAction, IAlertAction cancelAction = null) => throw new NotSupportedException();

            public Task<bool> Show(string title, string message, string cancel, string accept = null)
            {
                Shown.Add(message);
                return Task.FromResult(false);
            }

            public Task<bool> ShowPermissionDeniedAlert() => throw new NotSupportedException();
        }

        /// <summary>
        /// Both busy overlays: showing between a show and its hide.
        /// </summary>
        private class RecordingOverlay : IActivityIndicator, IActivityProcessing
        {
            /// <summary>
            /// A counter rather than a flag, so nested shows stay visible until each is hidden; an
            /// unmatched hide takes it to zero or below.
            /// </summary>
            private int _shows;

            public bool IsShowing => _shows > 0;

            public void SetIndicatorAnimations(string animationFilename, string animationEndSequenceFilename = null) { }

            public Task ShowAsync()
            {
                _shows++;
                return Task.CompletedTask;
            }

            public Task HideAsync(bool showEndSequence = false)
            {
                _shows--;
                return Task.CompletedTask;
            }
        }
    }
}
