/*
 * Starts adding a recipient of the chosen kind. It records the kind on the shared recipient model
 * and loads that kind's data behind an activity indicator. It then opens the capture screen
 * matching the kind's key. Each screen gets a continue command bound to the same model and
 * navigation service, so the captured recipient returns to that model. A key outside the listed
 * ones loads data but opens no screen. Because the base is synchronous, the real work runs in
 * StartAsync and its failures are handled in ExecuteImplementation.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Obsato.Xamarin.Platform;
using LorvoVio.Model;
using LorvoVio.Model.InternationalTransfer;
using LorvoVio.Model.Transfer;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BillPayment;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BuyAirtime;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.CreditCard;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.DomesticTransfer;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.GhIPSSInstantPayment;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment.BeneficiaryNewStep1;
using MvvmCross;
using MvvmCross.Navigation;
using DomesticBeneficiaryNewViewModel = LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.DomesticTransfer.BeneficiaryNewViewModel;
using GhIPSSBeneficiaryNewViewModel = LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.GhIPSSInstantPayment.BeneficiaryNewViewModel;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.Landing
{
    /// <summary>
    /// Starts adding a recipient of the kind the customer chose: loads what that kind needs from
    /// the bank, then opens its capture screen, whose continue command reviews the recipient
    /// before it is saved.
    /// </summary>
    public class OperationAddNewRecipient : OperationBaseSynchronous
    {
        private readonly LandingViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public OperationAddNewRecipient(LandingViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        /// <summary>
        /// Returns at the first wait; a failure after it is handled here, since the base only
        /// sees what fails before.
        /// </summary>
        public override async void ExecuteImplementation(object parameter = null)
        {
            // Everything in StartAsync, including a missing category, a failed load or a failed
            // navigation, ends in the exception handler.
            try
            {
                await StartAsync();
            }
            catch (Exception exception)
            {
                await ExceptionHandler.HandleException(exception);
            }
        }

        private async Task StartAsync()
        {
            // The same model the landing screen lists from, so a saved recipient shows when the
            // landing screen reappears.
            var recipientManagement = _viewModel.Parameter.RecipientManagement;
            // RecipientCategory must be set before executing; a null one throws here and goes to
            // the handler.
            var key = _viewModel.RecipientCategory.Id;

            // The review step picks its layout by this type.
            recipientManagement.BeneficiaryType = key;

            // The finally block hides the indicator even when loading fails; the error then
            // reaches the handler after it is hidden.
            var activityIndicator = Mvx.IoCProvider.Resolve<IActivityIndicator>();
            await activityIndicator.ShowAsync();
            try
            {
                await recipientManagement.AddNewRecipient(key);
            }
            finally
            {
                await activityIndicator.HideAsync();
            }

            // Only the keys below open a screen; any other key returns silently after the load.
            switch (key)
            {
                case "IAC":
                case "DAC":
                case "EFT":
                case "INT2":
                    // IAC is the bank's own transfer (OnUs); DAC, EFT and INT2 all go to other
                    // banks (NotOnUs) but share the same capture screen.
                    var transferType = key == "IAC" ? TransferDomesticOnceOffType.OnUs : TransferDomesticOnceOffType.NotOnUs;
                    await _navigationService.Navigate<DomesticBeneficiaryNewViewModel, ParameterNewRecipientDomesticTransfer>(
                        new ParameterNewRecipientDomesticTransfer(transferType, key, recipientManagement.Countries, ContainingFlow.AddRecipient,
                            new CommandContinueAddDomesticBeneficiary(recipientManagement, _navigationService)));
                    break;

                case "RT":
                    // The bank list is fetched after the indicator is hidden, so this wait shows
                    // no indicator.
                    var banks = await new GhiPSS().ListBanks();
                    await _navigationService.Navigate<GhIPSSBeneficiaryNewViewModel, ParameterNewRecipientGhIPSSInstantPayment>(
                        new ParameterNewRecipientGhIPSSInstantPayment(banks, ContainingFlow.AddRecipient,
                            new CommandContinueAddGhIPSSBeneficiary(recipientManagement, _navigationService)));
                    break;

                // International and RTGS use the same first step, differing only in transfer type
                // and continue command.
                case "INTL":
                    await _navigationService.Navigate<BeneficiaryNewStep1ViewModel, ParameterBeneficiaryNew>(
                        new ParameterBeneficiaryNew(TransferType.International, recipientManagement.Countries, ContainingFlow.AddRecipient,
                            new CommandContinueAddInternationalBeneficiary(recipientManagement, _navigationService), recipientManagement.ClearingNetworks));
                    break;

                case "RTGS":
                    await _navigationService.Navigate<BeneficiaryNewStep1ViewModel, ParameterBeneficiaryNew>(
                        new ParameterBeneficiaryNew(TransferType.RealTimeGrossSettlement, recipientManagement.Countries, ContainingFlow.AddRecipient,
                            new CommandContinueAddRTGSBeneficiary(recipientManagement, _navigationService), recipientManagement.ClearingNetworks));
                    break;

                case "BP":
                    // Billers are offered by category, as the shared selector shows them.
                    var categories = (recipientManagement.Billers ?? new Payee[0])
                        .GroupBy(payee => payee.Category)
                        .Select(group => (object)new ListItemCategory(group.Key, group.ToList()))
                        .ToList();
                    // The category's label is passed along with the parameter to the biller
                    // selection.
                    await BillerSelection.Perform(_navigationService,
                        new ParameterNewRecipientBillPayment(recipientManagement.OwnMobileNumber, categories, ContainingFlow.AddRecipient,
                            new CommandContinueAddBillPayment(recipientManagement, _navigationService)),
                        _viewModel.RecipientCategory.Label);
                    break;

                case "BCP":
                    await _navigationService.Navigate<CreditCardBeneficiaryNewViewModel, ParameterNewRecipientCreditCard>(
                        new ParameterNewRecipientCreditCard(ContainingFlow.AddRecipient,
                            new CommandContinueAddCreditCardBeneficiary(recipientManagement, _navigationService)));
                    break;

                // Three keys share the airtime capture screen, which gets the service providers
                // and the customer's own number.
                case "PA":
                case "MW":
                case "DB":
                    await _navigationService.Navigate<BuyAirtimeBeneficiaryNewViewModel, ParameterNewRecipientBuyAirtime>(
                        new ParameterNewRecipientBuyAirtime(recipientManagement.ServiceProviders, recipientManagement.OwnMobileNumber, ContainingFlow.AddRecipient,
                            new CommandContinueAddAirtimeBeneficiary(recipientManagement, _navigationService)));
                    break;
            }
        }
    }
}
