using System;

namespace Obsato.DotNetStandard.Instrumentation
{
    /// <summary>
    /// Logger abstraction to log exceptions and errors.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Gets or sets the command context.
        /// </summary>
        /// <value>
        /// The command context.
        /// </value>
        string CommandContext { get; set; }

        /// <summary>
        /// Gets or sets the HTTP request context.
        /// </summary>
        /// <value>
        /// The HTTP request context.
        /// </value>
        string HttpRequestContext { get; set; }

        /// <summary>
        /// Logs the exception.
        /// </summary>
        /// <param name="durationInMS">The duration in MS.</param>
        /// <param name="exception">The exception.</param>
        void LogException(long durationInMS, Exception exception);

        /// <summary>
        /// Logs the gateway data error.
        /// </summary>
        /// <param name="responseProperty">The response property.</param>
        /// <param name="terminating">if set to <c>true</c> [terminating].</param>
        /// <param name="message">The message.</param>
        void LogGatewayDataError(string responseProperty, bool terminating, string message);
    }
}
