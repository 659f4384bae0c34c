namespace Obsato.DotNetStandard.Instrumentation
{
    using System;

    /// <summary>
    /// A logger that accepts errors and exceptions without persisting them.
    /// </summary>
    public class DebugLogger : ILogger
    {
        /// <summary>
        /// Gets or sets the command context.
        /// </summary>
        public string CommandContext { get; set; }

        /// <summary>
        /// Gets or sets the HTTP request context.
        /// </summary>
        /// <value>
        /// The HTTP request context.
        /// </value>
        public string HttpRequestContext { get; set; }

        /// <summary>
        /// Logs the exception.
        /// </summary>
        /// <param name="durationInMS">The duration in MS.</param>
        /// <param name="exception">The exception.</param>
        public void LogException(long durationInMS, Exception exception)
        {
        }

        /// <summary>
        /// Logs the gateway data error.
        /// </summary>
        /// <param name="responseProperty">The response property.</param>
        /// <param name="terminating">if set to <c>true</c> [terminating].</param>
        /// <param name="message">The message.</param>
        public void LogGatewayDataError(string responseProperty, bool terminating, string message)
        {
        }
    }
}
