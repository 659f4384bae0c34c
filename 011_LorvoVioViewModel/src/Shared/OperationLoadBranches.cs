/*
 * An async operation that asks a UserAuthorization to list its branches with the activity
 * indicator enabled; CommandSelectBranch awaits it and checks its Exception property before
 * reading the branches.
 */
using Obsato.DotNetStandard.Instrumentation;
using LorvoVio.Model.UserAuthorization;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.Validations;
using LorvoVio.ViewModel.Resources;
using System.Threading.Tasks;

namespace LorvoVio.ViewModel.Shared
{
    public class OperationLoadBranches : OperationBaseAsynchronous
    {
        private readonly UserAuthorization _userAuth;

        public OperationLoadBranches(UserAuthorization userAuth):
            base()
        {
            ShowActivityIndicator = true;
            _userAuth = userAuth;
        }

        public override async Task ExecuteImplementationAsync()
        {
            await _userAuth.ListBranches();
        }
    }
}
