using System;
using System.Collections.Generic;
using System.Windows.Input;
using LorvoVio.Presentation.Recipients;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.Presentation.Interfaces
{
    /// <summary>
    /// Makes the commands that everyday screens share; each call returns a new command.
    /// </summary>
    public interface ICommonUtilities
    {
        ICommand CommandClose(MvxViewModel viewModel, IMvxNavigationService navigationService);

        ICommand CommandAccounts(IMvxNavigationService navigationService);

        ICommand CommandSelectAccount(FormField selectedAccountField, IEnumerable<object> accounts, IMvxNavigationService navigationService);

        ICommand CommandDownloadNoticeOfPayment(string transactionReferenceNumber);

        /// <summary>
        /// Groups the recipients with the categorizing function and hands the groups to the view model.
        /// </summary>
        void GenerateRecipientsList(IReadOnlyList<object> ungroupedRecipients, IRecipientGroupable viewModel, Func<object, string> categorizingFunction);
    }
}
