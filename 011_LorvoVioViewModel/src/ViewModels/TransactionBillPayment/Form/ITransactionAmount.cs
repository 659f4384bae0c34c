/*
 * Contract with one method, Amount, which returns a Money value.
 */
using Obsato.DotNetStandard.DataTypes;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form
{
    public interface ITransactionAmount
    {
        Money Amount();
    }
}
