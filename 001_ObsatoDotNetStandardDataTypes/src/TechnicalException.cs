/*
 * An exception for faults inside the app that keeps a context label and a message for the user
 * apart from the full exception message.
 */
using System;

namespace Obsato.DotNetStandard.DataTypes
{
    /// <summary>
    /// A model for exceptions relating to technical bugs within the app.
    /// </summary>
    public class TechnicalException : Exception
    {
        public string DisplayedMessage { get; }
        public string Context { get; }

        public TechnicalException(
            string context,
            string displayedMessage,
            string message,
            Exception innerException = null
            ) : base(displayedMessage + "(" + context + ") " + message, innerException)
        {
            Context = context;
            // The base message at 555 uses the raw value, so context "Login", null display text
            // and message "x" give Message "(Login) x" while DisplayedMessage gets the default.
            DisplayedMessage = displayedMessage != null ? displayedMessage : "A technical error occurred.";
        }
    }
}
