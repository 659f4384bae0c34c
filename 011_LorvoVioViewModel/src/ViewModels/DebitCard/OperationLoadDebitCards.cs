using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.DebitCard;

namespace LorvoVio.ViewModel.ViewModels.DebitCard
{
    /// <summary>
    /// Asks the bank for the debit cards of an account and hands them on as list items.
    /// </summary>
    public class OperationLoadDebitCards : OperationBaseAsynchronous
    {
        private readonly AccountTransactional _account;
        private readonly Action<List<ListItemDebitCard>> _loaded;

        public OperationLoadDebitCards(AccountTransactional account, Action<List<ListItemDebitCard>> loaded)
        {
            _account = account;
            _loaded = loaded;
        }

        public override async Task ExecuteImplementationAsync()
        {
            var cards = await _account.GetDebitCards();
            _loaded(cards.Select(card => new ListItemDebitCard(card)).ToList());
        }
    }
}
