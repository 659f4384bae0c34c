using System.Windows.Input;
using LorvoVio.ViewModel.ViewModels.LogoutSummary;
using MvvmCross.Navigation;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;
using CashierLanding = LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Landing.LandingViewModel;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Success
{
    /// <summary>
    /// A cashier was created or given a new password. Done returns to the cashiers; trying the
    /// new login logs the merchant out, so that the cashier can log in.
    /// </summary>
    public class SuccessViewModel : MvxViewModel<ParameterCashierSuccess>
    {
        public string SuccessText1 { get; private set; }
        public string SuccessText2 { get; private set; }
        public string TransactionMessageText { get; private set; }
        public ICommand TryNewLoginCommand { get; }
        public ICommand DoneCommand { get; }

        public SuccessViewModel(IMvxNavigationService navigationService)
        {
            TryNewLoginCommand = new CommandNavigate(() => navigationService.Navigate<LogoutSummaryViewModel>());
            DoneCommand = new CommandNavigate(() => navigationService.ChangePresentation(new MvxPopPresentationHint(typeof(CashierLanding), false)));
        }

        public override void Prepare(ParameterCashierSuccess parameter)
        {
            SuccessText1 = parameter.SuccessText1;
            SuccessText2 = parameter.SuccessText2;
            TransactionMessageText = parameter.TransactionMessageText;
        }
    }
}
