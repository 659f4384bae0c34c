/*
 * Fetches the bank's exchange rate into the negotiated-rate detail while an activity indicator
 * shows. The rate is from the paying account's currency to the chosen payment currency, and the
 * account number is sent with them.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model;
using LorvoVio.Model.InternationalTransfer;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Form
{
    /// <summary>
    /// Loads the bank's rate for paying the currency from the account into the detail.
    /// </summary>
    public class OperationLoadNegotiatedRate : OperationBaseAsynchronous
    {
        private readonly NegotiatedRateDetail _detail;
        private readonly Account _account;
        private readonly CurrencyCode _currency;

        public OperationLoadNegotiatedRate(NegotiatedRateDetail detail, Account account, CurrencyCode currency)
        {
            _detail = detail;
            _account = account;
            _currency = currency;
            ShowActivityIndicator = true;
        }

        public override Task ExecuteImplementationAsync()
        {
            // The Load task is returned directly rather than awaited here; the account supplies
            // both the source currency and the number.
            return _detail.Load(_account.CurrencyCode, _currency, _account.Number);
        }
    }
}
