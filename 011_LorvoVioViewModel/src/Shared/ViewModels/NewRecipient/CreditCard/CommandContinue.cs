/*
 * Validates the card recipient's form and, when it is valid, copies the name, card number and save
 * choice into the flow's parameter. It then runs the parameter's continue command with that
 * parameter. The work is synchronous and returns a completed task.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.CreditCard
{
    public class CommandContinue : CommandBaseAsynchronous
    {
        private readonly CreditCardBeneficiaryNewViewModel _viewModel;

        public CommandContinue(CreditCardBeneficiaryNewViewModel viewModel) : base(string.Empty)
        {
            _viewModel = viewModel;
        }

        public override bool MayContinueWithExecute()
        {
            // The summary is not used; only IsValid decides.
            _viewModel.Form.Validate(out var validationSummary);
            return _viewModel.Form.IsValid;
        }

        /// <summary>
        /// Completion is handed to the containing flow's continue command rather than navigating
        /// from here.
        /// </summary>
        public override Task ExecuteImplementationAsync(object parameter)
        {
            _viewModel.Parameter.CardName = _viewModel.Name.GetValueAsString();
            // Spaces are removed, so "1234 5678" becomes "12345678".
            _viewModel.Parameter.CardNumber = _viewModel.CardNumber.GetValueAsString().Replace(" ", string.Empty);
            _viewModel.Parameter.MustSaveRecipient = _viewModel.Save;
            _viewModel.Parameter.ContinueCommand.Execute(_viewModel.Parameter);
            return Task.CompletedTask;
        }
    }
}
