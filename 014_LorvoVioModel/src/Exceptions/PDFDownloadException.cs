/*
 * Defines an exception type with no message, built through Exception's parameterless constructor.
 */
using System;

namespace LorvoVio.Model.Exceptions
{
    public class PDFDownloadException : Exception
    {
        public PDFDownloadException() : base()
        {
        }
    }
}
