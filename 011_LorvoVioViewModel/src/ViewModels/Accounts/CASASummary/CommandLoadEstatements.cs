/*
 * Fetches the CASA e-statements for the summary's account number and hands them to the summary,
 * which rebuilds the year titles and shows all statements.
 */
using System.Threading.Tasks;
using LorvoVio.Model.Estatements;
using LorvoVio.Presentation.Executables;
using EstatementAccountType = LorvoVio.Model.Estatements.AccountType;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CASASummary
{
    /// <summary>
    /// Lists the account's e-statements.
    /// </summary>
    public class CommandLoadEstatements : CommandBaseActivityIndicatorAsync
    {
        private readonly CASASummaryViewModel _viewModel;

        public CommandLoadEstatements(CASASummaryViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var estatements = new Estatements();
            await estatements.GetEstatementsList(EstatementAccountType.CASA, _viewModel.Account.Number);
            // ShowEstatements takes a null Documents as an empty list.
            _viewModel.ShowEstatements(estatements.Documents);
        }
    }
}
