namespace Obsato.DotNetStandard.Instrumentation
{
    using System;

    /// <summary>
    /// Utility extensions for exceptions.
    /// </summary>
    public static class ExecptionExtensions
    {
        /// <summary>
        /// Gets the message of the inner most exception within the tree.
        /// </summary>
        /// <param name="exception">The exception from which to extract the inner most exception.</param>
        /// <returns>
        /// The message of the inner most exception.
        /// </returns>
        public static string InnermostMessage(this Exception exception)
        {
            // A null receiver throws NullReferenceException here. Only InnerException is followed,
            // so an AggregateException with several inner exceptions yields just its first chain.
            while (exception.InnerException != null)
            {
                exception = exception.InnerException;
            }

            // With no inner exception, this is the receiver's own message.
            return exception.Message;
        }
    }
}
