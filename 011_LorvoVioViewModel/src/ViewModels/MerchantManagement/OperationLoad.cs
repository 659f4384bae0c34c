using System;
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement
{
    /// <summary>
    /// Runs a screen's gateway call behind the busy indicator; a failure is shown to the user.
    /// </summary>
    public class OperationLoad : OperationBaseAsynchronous
    {
        private readonly Func<Task> _load;

        public OperationLoad(Func<Task> load)
        {
            _load = load;
            ShowActivityIndicator = true;
        }

        public override Task ExecuteImplementationAsync()
        {
            return _load();
        }
    }
}
