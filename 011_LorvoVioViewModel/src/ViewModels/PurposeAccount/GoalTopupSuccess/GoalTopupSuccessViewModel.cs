/*
 * Shows the amount just added to a goal. Prepare splits the Money into its currency code text and
 * its amount formatted without a sign, and DoneCommand runs CommandAccounts.
 */
using System.Windows.Input;
using LorvoVio.ViewModel.Shared;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.DataTypes;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount.GoalTopupSuccess
{
    /// <summary>
    /// Confirms the amount added to the goal.
    /// </summary>
    public class GoalTopupSuccessViewModel : MvxViewModel<Money>
    {
        public string TopupAmountCurrency { get; private set; }
        public string TopupAmount { get; private set; }
        public ICommand DoneCommand { get; }

        public GoalTopupSuccessViewModel(IMvxNavigationService navigationService)
        {
            DoneCommand = new CommandAccounts(navigationService);
        }

        public override void Prepare(Money parameter)
        {
            TopupAmountCurrency = parameter.Code.ToString();
            // The formatter receives the whole Money, so it can format the amount for that
            // currency.
            TopupAmount = CultureAwareFormatter.FormatCurrencyWithoutSymbol(parameter);
        }
    }
}
