using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.CreateGoalOverview;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount.VerifyPersonalDetails
{
    /// <summary>
    /// Shows the identity details (KYC) the bank holds, for the customer to confirm before the
    /// goal is opened; the answer goes with the goal to the bank.
    /// </summary>
    public class VerifyPersonalDetailsViewModel : MvxViewModel<ParameterCreatePurposeAccount>
    {
        private string _identificationNumber;
        private string _physicalAddress;

        public string IdentificationNumber
        {
            get => _identificationNumber;
            set => SetProperty(ref _identificationNumber, value);
        }

        public string PhysicalAddress
        {
            get => _physicalAddress;
            set => SetProperty(ref _physicalAddress, value);
        }

        /// <summary>
        /// Where the country shows the identity documents instead of the details; the bank's KYC
        /// detail carries none, so the list stays empty and ListItemDocumentCommand opens nothing.
        /// </summary>
        public bool CanSeeDocuments => StateModel.CountryCustomisation.CanViewKycDocuments;
        public List<ListItem> Documents { get; } = new List<ListItem>();
        public ICommand ListItemDocumentCommand { get; }

        public ICommand CorrectDetailsCommand { get; }
        public ICommand IncorrectDetailsCommand { get; }

        internal ParameterCreatePurposeAccount Parameter { get; private set; }

        public VerifyPersonalDetailsViewModel(IMvxNavigationService navigationService)
        {
            CorrectDetailsCommand = new CommandVerifyPersonalDetails(this, navigationService, true);
            IncorrectDetailsCommand = new CommandVerifyPersonalDetails(this, navigationService, false);
        }

        public override void Prepare(ParameterCreatePurposeAccount parameter)
        {
            Parameter = parameter;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await new OperationInitializeKycDetail(this).ExecuteAsync();
        }
    }

    public class OperationInitializeKycDetail : OperationBaseAsynchronous
    {
        private readonly VerifyPersonalDetailsViewModel _viewModel;

        public OperationInitializeKycDetail(VerifyPersonalDetailsViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync()
        {
            await StateModel.AccountHolder.GetKycDetail();
            _viewModel.IdentificationNumber = StateModel.AccountHolder.IdentificationNumber;
            _viewModel.PhysicalAddress = StateModel.AccountHolder.PhysicalAddress;
        }
    }

    /// <summary>
    /// Records whether the customer found the details correct and moves on to the goal's
    /// overview; details found wrong are sent as not up to date.
    /// </summary>
    public class CommandVerifyPersonalDetails : CommandBaseAsynchronous
    {
        private readonly VerifyPersonalDetailsViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;
        private readonly bool _detailsCorrect;

        public CommandVerifyPersonalDetails(VerifyPersonalDetailsViewModel viewModel, IMvxNavigationService navigationService, bool detailsCorrect) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
            _detailsCorrect = detailsCorrect;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            _viewModel.Parameter.IsKYCUptoDate = _detailsCorrect;
            await _navigationService.Navigate<CreateGoalOverviewViewModel, ParameterCreatePurposeAccount>(_viewModel.Parameter);
        }
    }
}
