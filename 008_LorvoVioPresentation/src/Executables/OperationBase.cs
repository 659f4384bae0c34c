/*
 * Base for non-command operations. ExceptionHandler resolves IExceptionHandler from the MvvmCross
 * container on each access.
 */
using MvvmCross;

namespace LorvoVio.Presentation.Executables
{
    public abstract class OperationBase
    {
        protected IExceptionHandler ExceptionHandler => Mvx.IoCProvider.Resolve<IExceptionHandler>();

        protected OperationBase()
        {
        }

    }
}
