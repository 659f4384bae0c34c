/*
 * Two kinds of one-time password use: Transactional (the default) or NonTransactional.
 */
namespace LorvoVio.ViewModel.Shared.ViewModels.OneTimePassword
{
    public enum OneTimePasswordTransactionType
    {
        Transactional, NonTransactional
    }
}
