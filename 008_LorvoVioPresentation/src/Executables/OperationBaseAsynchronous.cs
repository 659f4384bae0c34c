/*
 * Base for awaitable operations that can run behind an optional activity indicator.
 * ShowActivityIndicator is off by default. ExecuteAsync clears Exception, shows the indicator when
 * asked, then awaits ExecuteImplementationAsync. On failure it stores the exception and passes it
 * to ExceptionHandler.
 */
using Obsato.Xamarin.Platform;
using MvvmCross;
using System;
using System.Threading.Tasks;

namespace LorvoVio.Presentation.Executables
{
    public abstract class OperationBaseAsynchronous : OperationBase
    {
        public OperationBaseAsynchronous()
        {
            ShowActivityIndicator = false;
        }

        public abstract Task ExecuteImplementationAsync();

        public bool ShowActivityIndicator { get; set; }

        public Exception Exception { get; private set; }

        public async Task ExecuteAsync()
        {
            // Tracks whether the finally block still owes a HideAsync, so the indicator is hidden
            // exactly once. On success the finally block hides it; on failure the catch block
            // hides it and clears the flag.
            bool mustHideActivityIndicator = false;
            var activityIndicator = Mvx.IoCProvider.Resolve<IActivityIndicator>();

            Exception = null;

            try
            {
                if (ShowActivityIndicator)
                {
                    await activityIndicator.ShowAsync();
                    mustHideActivityIndicator = true;
                }

                await ExecuteImplementationAsync();
            }
            catch (Exception exception)
            {
                Exception = exception;

                // Hiding before HandleException keeps the indicator off screen while the exception
                // is handled.
                if (ShowActivityIndicator)
                {
                    await activityIndicator.HideAsync(true);
                    mustHideActivityIndicator = false;
                }
                
                await ExceptionHandler.HandleException(exception);
            }
            finally
            {
                if(mustHideActivityIndicator)
                {
                    await activityIndicator.HideAsync(true);
                }
            }
        }
    }
}
