/*
 * A factory implementing IProxyPayUtilities: each method returns a new command, or runs the
 * recipient grouping operation immediately, and the class holds no state.
 */
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.Presentation.Interfaces;
using LorvoVio.Presentation.Recipients;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using LorvoVio.ViewModel.ViewModels.Settings;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace LorvoVio.ViewModel.Shared
{
    public class ProxyPayUtilities : IProxyPayUtilities
    {
        public ICommand CommandClose(MvxViewModel viewModel, IMvxNavigationService navigationService) => 
            new CommandClose(viewModel, navigationService);

        public ICommand CommandAccounts(IMvxNavigationService navigationService) => 
            new CommandAccounts(navigationService);

        /// <summary>
        /// The accounts must be an IEnumerable&lt;Account&gt; at run time, or the cast throws
        /// InvalidCastException.
        /// </summary>
        public ICommand CommandSelectAccount(FormField selectedAccountField, IEnumerable<object> accounts, IMvxNavigationService navigationService) =>
            new CommandSelectAccount(selectedAccountField, (IEnumerable<Account>) accounts, navigationService);

        /// <summary>
        /// The operation runs synchronously before the method returns; the list must be an
        /// IReadOnlyList of model Recipient.
        /// </summary>
        public void GenerateRecipientsList(IReadOnlyList<object> ungroupedRecipients, IRecipientGroupable viewModel, Func<object, string> categorizingFunction) =>
            new Recipient.OperationGenerateRecipientsList((IReadOnlyList<LorvoVio.Model.Recipient>) ungroupedRecipients, viewModel, categorizingFunction).Execute();

        /// <summary>
        /// Block-bodied but otherwise like its neighbours: a new contact details command is created
        /// on each call.
        /// </summary>
        public ICommand CommandManageContactDetails(IMvxNavigationService navigationService)
        {
            return new CommandManageContactDetails(navigationService);
        }

        public ICommand CommandDownloadNoticeOfPayment(string transactionReferenceNumber) =>
            new CommandDownloadNoticeOfPayment(transactionReferenceNumber);
    }
}
