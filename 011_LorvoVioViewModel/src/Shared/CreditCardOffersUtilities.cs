/*
 * A factory implementing ICreditCardOffersUtilities for the credit card offer screens. Each method
 * returns a new command, or runs the recipient grouping operation immediately, and the class holds
 * no state. Document upload and reset are both built over the same view model and FormField pair,
 * so the field and the view model's upload data that one sets are exactly what the other clears.
 */
using Obsato.DotNetStandard.ViewModel.Input;
using Obsato.Xamarin.Platform;
using LorvoVio.Model;
using LorvoVio.Model.CreditCardApplication;
using LorvoVio.Presentation.Interfaces;
using LorvoVio.Presentation.Recipients;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using LorvoVio.ViewModel.ViewModels.CreditCardOfferFeatureCoordinator;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace LorvoVio.ViewModel.Shared
{
    public class CreditCardOffersUtilities : ICreditCardOffersUtilities
    {
        public ICommand CommandClose(MvxViewModel viewModel, IMvxNavigationService navigationService) => 
            new CommandClose(viewModel, navigationService);

        public ICommand CommandAccounts(IMvxNavigationService navigationService) => 
            new CommandAccounts(navigationService);

        /// <summary>
        /// Each of these casts throws InvalidCastException when the runtime sequence is not of the
        /// model type; the same holds for debit dates and branches below.
        /// </summary>
        public ICommand CommandSelectAccount(FormField selectedAccountField, IEnumerable<object> accounts, IMvxNavigationService navigationService) =>
            new CommandSelectAccount(selectedAccountField, (IEnumerable<Account>) accounts, navigationService);

        public ICommand CommandDocumentUpload(MvxViewModel viewModel, IMvxNavigationService navigationService, IAlert alert, FormField documentUpload) =>
            new CommandDocumentUpload(viewModel, navigationService, alert, documentUpload);

        public ICommand CommandSelectDebitDate(FormField selectedField, IEnumerable<object> debitDates, IMvxNavigationService navigationService) =>
            new CommandSelectDebitDate(selectedField, (IEnumerable<CreditCardDebitDateDetail>)debitDates, navigationService);

        /// <summary>
        /// Fully qualified so that the credit card offer coordinator's branch selector is chosen;
        /// it takes a prepared branch list, whereas the Shared CommandSelectBranch loads branches
        /// through a user authorisation.
        /// </summary>
        public ICommand CommandSelectBranch(FormField selectedField, IEnumerable<object> branches, IMvxNavigationService navigationService) =>
            new LorvoVio.ViewModel.ViewModels.CreditCardOfferFeatureCoordinator.CommandSelectBranch(selectedField, (IEnumerable<CreditCardBranchDetail>)branches, navigationService);

        /// <summary>
        /// Pass the same view model and FormField given to CommandDocumentUpload so that the reset
        /// clears what the upload stored.
        /// </summary>
        public ICommand CommandResetUpload(MvxViewModel viewModel, FormField documentUpload) =>
            new CommandResetUpload(viewModel, documentUpload);

        public ICommand CommandDownloadNoticeOfPayment(string transactionReferenceNumber) =>
            new CommandDownloadNoticeOfPayment(transactionReferenceNumber);

        /// <summary>
        /// Runs the grouping operation synchronously; the list must be an IReadOnlyList of model
        /// Recipient.
        /// </summary>
        public void GenerateRecipientsList(IReadOnlyList<object> ungroupedRecipients, IRecipientGroupable viewModel, Func<object, string> categorizingFunction) =>
            new Recipient.OperationGenerateRecipientsList((IReadOnlyList<LorvoVio.Model.Recipient>) ungroupedRecipients, viewModel, categorizingFunction).Execute();
    }
}
