using System;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Obsato.Xamarin.Platform;

namespace LorvoVio.Presentation
{
    /// <summary>
    /// Reports the exception to analytics, then tells the user in a one-button alert. A gateway
    /// exception carries the bank's own text, which is shown as it is; any other exception shows
    /// the general error message, since its text is meant for developers.
    /// </summary>
    public class ExceptionHandler : IExceptionHandler
    {
        private readonly IHandleAnalytics _analytics;
        private readonly IAlert _alert;

        public ExceptionHandler(IHandleAnalytics analytics, IAlert alert)
        {
            _analytics = analytics;
            _alert = alert;
        }

        public virtual async Task HandleException(Exception exception)
        {
            _analytics.LogException(exception);

            var message = exception is GatewayException && !string.IsNullOrWhiteSpace(exception.Message)
                ? exception.Message
                : Resources.Resources.ExceptionAlertMessage;

            await _alert.Show(Resources.Resources.ExceptionAlertTitle, message, Resources.Resources.ExceptionAlertCancel);
        }
    }
}
