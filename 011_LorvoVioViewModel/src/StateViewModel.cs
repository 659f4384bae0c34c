using System;
using System.Threading.Tasks;
using Obsato.Xamarin.Platform;
using LorvoVio.Model;
using LorvoVio.Presentation;
using LorvoVio.ViewModel.Shared.ViewModels.OneTimePassword;
using MvvmCross;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel
{
    /// <summary>
    /// Holds view-model wide state; Initialise must run after StateModel.Initialise and before any
    /// view model reads Analytics.
    /// </summary>
    public static class StateViewModel
    {
        public static IHandleAnalytics Analytics { get; private set; }

        /// <summary>
        /// Raised for each notification of the model, which the app shows to the user.
        /// </summary>
        public static event EventHandler<InfoNotificationEventArgs> ViewModelInfoNotification;

        public static void Initialise(IHandleAnalytics analytics)
        {
            Analytics = analytics;

            // Removed first so a second initialisation does not pass each notification on twice.
            StateModel.Event -= OnModelEvent;
            StateModel.Event += OnModelEvent;
            StateModel.EventAsync -= OnModelEventAsync;
            StateModel.EventAsync += OnModelEventAsync;
        }

        /// <summary>
        /// Every model notification is general, so each one is shown in an alert.
        /// </summary>
        private static void OnModelEvent(object sender, EventArgs arguments)
        {
            if (arguments is EventArgsNotification notification)
            {
                ViewModelInfoNotification?.Invoke(null, new InfoNotificationEventArgs(InfoNotificationType.InfoDisplayAlert, notification.Message));
            }
        }

        /// <summary>
        /// An operation the gateway holds for a one-time password waits here until the code's
        /// screen closes with the result. A screen removed without one (when the session ends)
        /// cancels the operation.
        /// </summary>
        private static async Task OnModelEventAsync(EventArgs arguments)
        {
            if (arguments is EventArgsOneTimePassword oneTimePassword)
            {
                var result = await ShowOneTimePasswordAsync(new ParameterOneTimePassword(oneTimePassword.Authorization, OneTimePasswordTransactionType.Transactional));
                oneTimePassword.Result = result ?? new AuthorizationResult(new OperationCanceledException());
            }
        }

        /// <summary>
        /// Shows the one-time password's screen from within a running command and waits for its
        /// result.
        /// </summary>
        internal static async Task<AuthorizationResult> ShowOneTimePasswordAsync(ParameterOneTimePassword parameter)
        {
            // The waiting command's busy overlay would cover the screen; it is put back for the
            // rest of the command, which hides it once more.
            var activityIndicator = Mvx.IoCProvider.Resolve<IActivityIndicator>();
            var indicatorWasShowing = activityIndicator.IsShowing;
            if (indicatorWasShowing)
            {
                await activityIndicator.HideAsync();
            }

            var result = await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<OneTimePasswordViewModel, ParameterOneTimePassword, AuthorizationResult>(parameter);

            if (indicatorWasShowing)
            {
                await activityIndicator.ShowAsync();
            }

            return result;
        }
    }
}
