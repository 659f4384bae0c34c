using System;
using System.Collections.Generic;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.Recipients;

namespace LorvoVio.ViewModel.Shared.Recipient
{
    /// <summary>
    /// Sorts the recipients by name, groups them under their first letter and gives the groups to
    /// the view model's Recipients.
    /// </summary>
    public class OperationGenerateRecipientsList : OperationBaseSynchronous
    {
        private readonly IReadOnlyList<Model.Recipient> _recipients;
        private readonly IRecipientGroupable _viewModel;
        private readonly Func<object, string> _subtitle;

        /// <param name="subtitle">Gives the line shown under each recipient's name.</param>
        public OperationGenerateRecipientsList(IReadOnlyList<Model.Recipient> recipients, IRecipientGroupable viewModel, Func<object, string> subtitle)
        {
            _recipients = recipients;
            _viewModel = viewModel;
            _subtitle = subtitle;
        }

        public override void ExecuteImplementation(object parameter = null)
        {
            var groups = RecipientsQuery.GetGroupedAndSortedRecipients(_recipients);
            _viewModel.Recipients = UtilitiesRecipient.GenerateListForRecipientsView(groups, _subtitle);
        }
    }
}
