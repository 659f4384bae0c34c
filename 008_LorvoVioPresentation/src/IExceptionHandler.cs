using System;
using System.Threading.Tasks;

namespace LorvoVio.Presentation
{
    /// <summary>
    /// Deals with an exception that a command or operation caught, so the user learns of it.
    /// </summary>
    public interface IExceptionHandler
    {
        Task HandleException(Exception exception);
    }
}
