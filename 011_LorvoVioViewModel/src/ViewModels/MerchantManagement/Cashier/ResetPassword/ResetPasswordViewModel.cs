/*
 * The constructor reuses CreateViewModel.AddPassword, so the new password gets the same strength
 * pattern and matching check as a new cashier's, with this screen's own required messages. Prepare
 * stores the CashierDetail that CommandResetPassword reads for the user id and the login name.
 */
using System.Windows.Input;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Create;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement;
using Obsato.DotNetStandard.ViewModel.Input;
using UserAuthorizationResources = LorvoVio.ViewModel.ViewModels.UserAuthorization.Resources;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.ResetPassword
{
    /// <summary>
    /// The merchant gives a cashier a new password, entered twice.
    /// </summary>
    public class ResetPasswordViewModel : MvxViewModel<CashierDetail>
    {
        public Obsato.DotNetStandard.ViewModel.Input.Form Form { get; } = new Obsato.DotNetStandard.ViewModel.Input.Form();
        public FormField NewPassword { get; } = new FormField();
        public FormField ConfirmNewPassword { get; } = new FormField();
        /// <summary>
        /// Null until Prepare runs; the command reads it only when it executes.
        /// </summary>
        public CashierDetail Cashier { get; private set; }
        public ICommand ResetPasswordCommand { get; }

        public ResetPasswordViewModel(IMvxNavigationService navigationService)
        {
            CreateViewModel.AddPassword(Form, NewPassword, ConfirmNewPassword,
                UserAuthorizationResources.ResetPasswordNewPasswordRequiredMessage, UserAuthorizationResources.ResetPasswordConfirmNewPasswordRequiredMessage);
            ResetPasswordCommand = new CommandResetPassword(this, navigationService);
        }

        public override void Prepare(CashierDetail cashier)
        {
            Cashier = cashier;
        }
    }
}
