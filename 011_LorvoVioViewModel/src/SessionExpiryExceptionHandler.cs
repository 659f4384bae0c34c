using System;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Obsato.Xamarin.Platform;
using LorvoVio.Presentation;
using LorvoVio.ViewModel.ViewModels.Login;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel
{
    /// <summary>
    /// The app's exception handler. Every command and operation that the gateway answers with an
    /// expired session (BMB0199, or no session at all) ends here: the user is told so, and once
    /// the alert is closed the app returns to the login.
    /// </summary>
    public class SessionExpiryExceptionHandler : ExceptionHandler
    {
        private readonly IMvxNavigationService _navigationService;

        public SessionExpiryExceptionHandler(IHandleAnalytics analytics, IAlert alert, IMvxNavigationService navigationService) : base(analytics, alert)
        {
            _navigationService = navigationService;
        }

        public override async Task HandleException(Exception exception)
        {
            await base.HandleException(exception);

            if (exception is SessionExpiredException)
            {
                await new OperationReturnToLogin(_navigationService).ExecuteAsync();
            }
        }
    }
}
