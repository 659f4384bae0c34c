using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment;
using LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Form;
using System.Threading.Tasks;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Beneficiary
{
    /// <summary>
    /// A command for creating a beneficiary for International beneficiaries for when the user clicks 'New recipient' button
    /// </summary>
    public class CommandContinueForNewRecipient : CommandBaseAsynchronous
    {
        private readonly MvvmCross.Navigation.IMvxNavigationService _navigationService;
        private readonly ParameterInternationalPayment _parameter;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="navigationService"></param>
        /// <param name="parameter"></param>
        public CommandContinueForNewRecipient(MvvmCross.Navigation.IMvxNavigationService navigationService, ParameterInternationalPayment parameter) : base(string.Empty)
        {
            _navigationService = navigationService;
            _parameter = parameter;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        async public override Task ExecuteImplementationAsync(object parameter)
        {
            // The incoming object is cast with "as", so anything other than a
            // ParameterBeneficiaryNew is stored as null rather than throwing.
            _parameter.SetParameterRecipientNew(parameter as ParameterBeneficiaryNew);
            // Navigates with the same ParameterInternationalPayment instance that was given to the
            // constructor, so the form sees the new recipient set on the line above.
            await _navigationService.Navigate<FormViewModel, ParameterInternationalPayment>(_parameter);
        }
    }
}
