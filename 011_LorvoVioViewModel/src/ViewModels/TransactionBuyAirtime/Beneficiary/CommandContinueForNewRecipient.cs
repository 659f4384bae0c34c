using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BuyAirtime;
using LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime.Form;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime.Beneficiary
{
    /// <summary>
    /// Takes the recipient that the recipient screen captured (network, mobile number, name and
    /// whether to save it) into the payment and opens the purchase form.
    /// </summary>
    public class CommandContinueForNewRecipient : CommandBaseActivityIndicatorAsync
    {
        private readonly Model.Payment.Payment _payment;
        private readonly string _formTitle;
        private readonly IMvxNavigationService _navigationService;

        public CommandContinueForNewRecipient(Model.Payment.Payment payment, string formTitle, IMvxNavigationService navigationService)
        {
            _payment = payment;
            _formTitle = formTitle;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            if (parameter is ParameterNewRecipientBuyAirtime newRecipient)
            {
                // The recipient screen has put the mobile number into the payee's reference values.
                await _payment.SetNewRecipient(new RecipientDetailedNew(newRecipient.Name, null, newRecipient.Payee, newRecipient.MustSaveRecipient));
                await _navigationService.Navigate<FormViewModel, ParameterBuyAirtime>(new ParameterBuyAirtime(_payment, _formTitle));
            }
        }
    }
}
