/*
 * Base for synchronous operations. Execute clears Exception, runs ExecuteImplementation, and on
 * failure stores the exception and passes it to ExceptionHandler.
 */
using System;

namespace LorvoVio.Presentation.Executables
{
    public abstract class OperationBaseSynchronous : OperationBase
    {
        public abstract void ExecuteImplementation(object parameter = null);

        public Exception Exception { get; private set; }

        public void Execute(object parameter = null)
        {
            Exception = null;

            try
            {
                ExecuteImplementation(parameter);
            }
            catch (Exception exception)
            {
                Exception = exception;

                // HandleException is not awaited, so Execute returns without waiting for the
                // handling to finish.
                ExceptionHandler.HandleException(exception);
            }
        }
    }
}
