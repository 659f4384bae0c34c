using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.DomesticTransfer;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.Shared.ViewModels.SharedSwiftCodeSelector
{
    /// <summary>
    /// Lets the customer choose one of the banks a SWIFT code matched; it closes with the chosen
    /// code, or with null when closed.
    /// </summary>
    public class SharedSwiftCodeSelectorViewModel : MvxViewModel<ParameterSharedSwiftCodeSelector, ListItemSwiftCode>
    {
        public List<ListItemSwiftCode> SwiftCodes { get; private set; }

        public ICommand SwiftCodeSelectedCommand { get; }
        public ICommand CloseCommand { get; }

        public SharedSwiftCodeSelectorViewModel(IMvxNavigationService navigationService)
        {
            SwiftCodeSelectedCommand = new CommandSelectSwiftCode(this, navigationService);
            CloseCommand = new CommandSelectSwiftCode(this, navigationService, closeOnly: true);
        }

        public override void Prepare(ParameterSharedSwiftCodeSelector parameter)
        {
            SwiftCodes = parameter.SwiftCodes;
        }

        /// <summary>
        /// Closes the selector with the tapped code, or with null for the close command.
        /// </summary>
        private class CommandSelectSwiftCode : CommandBaseAsynchronous
        {
            private readonly SharedSwiftCodeSelectorViewModel _viewModel;
            private readonly IMvxNavigationService _navigationService;
            private readonly bool _closeOnly;

            public CommandSelectSwiftCode(SharedSwiftCodeSelectorViewModel viewModel, IMvxNavigationService navigationService, bool closeOnly = false) : base("")
            {
                _viewModel = viewModel;
                _navigationService = navigationService;
                _closeOnly = closeOnly;
            }

            public override Task ExecuteImplementationAsync(object parameter)
            {
                return _navigationService.Close(_viewModel, _closeOnly ? null : parameter as ListItemSwiftCode);
            }
        }
    }
}
