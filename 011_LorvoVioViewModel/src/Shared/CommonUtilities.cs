/*
 * A factory implementing ICommonUtilities: each method builds a new command, or runs an operation,
 * on every call, and the class keeps no state. Sequences arrive typed as object, and each method
 * casts them back to the model type.
 */
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.Presentation.Interfaces;
using LorvoVio.Presentation.Recipients;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace LorvoVio.ViewModel.Shared
{
    public class CommonUtilities : ICommonUtilities
    {
        public ICommand CommandClose(MvxViewModel viewModel, IMvxNavigationService navigationService) => 
            new CommandClose(viewModel, navigationService);

        public ICommand CommandAccounts(IMvxNavigationService navigationService) => 
            new CommandAccounts(navigationService);

        /// <summary>
        /// Virtual, unlike its siblings, so a subclass can supply a different account selector. The
        /// sequence must really be an IEnumerable&lt;Account&gt;; otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        public virtual ICommand CommandSelectAccount(FormField selectedAccountField, IEnumerable<object> accounts, IMvxNavigationService navigationService) =>
            new CommandSelectAccount(selectedAccountField, (IEnumerable<Account>) accounts, navigationService);

        public ICommand CommandDownloadNoticeOfPayment(string transactionReferenceNumber) =>
            new CommandDownloadNoticeOfPayment(transactionReferenceNumber);

        /// <summary>
        /// The operation is constructed and executed at once; the list must be an IReadOnlyList of
        /// model Recipient, or the cast throws.
        /// </summary>
        public void GenerateRecipientsList(IReadOnlyList<object> ungroupedRecipients, IRecipientGroupable viewModel, Func<object, string> categorizingFunction) =>
            new Recipient.OperationGenerateRecipientsList((IReadOnlyList<LorvoVio.Model.Recipient>) ungroupedRecipients, viewModel, categorizingFunction).Execute();
    }
}
