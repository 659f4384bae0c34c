using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.ViewModel.Input;
using Obsato.Xamarin.Platform;
using LorvoVio.Model;
using LorvoVio.Presentation.Interfaces;
using LorvoVio.ViewModel.Shared;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary.LoanToupCalculation
{
    /// <summary>
    /// Works out a loan top-up with the bank: the amount and, where the customer applies for more
    /// than the pre-qualified amount or for an amount of their own, the number of monthly
    /// payments, the employer and a proof of income. The bank's calculation gives the new
    /// monthly instalment, and the details page takes it from there.
    /// </summary>
    public class LoanTopupCalculationViewModel : MvxViewModel<AccountLoan>, IDocumentUpload
    {
        private readonly FormField _employerField = new FormField();
        private readonly FormField _documentUploadField = new FormField();
        private FormFieldValidation _amountOverLimitValidation;
        private string _loanTopupCalculationPageTitle;
        private FormField _employer;
        private FormField _documentUpload;
        private string _loanTopupAmountText;
        private string _applyMoreCommandText;
        private double _selectedNumberOfPayment;
        private string _selectedNumberOfPaymentsValue;
        private bool _isCalculateRepaymentButtonVisible = true;
        private string _newMonthlyInstallment;
        private bool _hasAppeared;

        public AccountLoan Parameter { get; private set; }

        public string LoanTopupCalculationPageTitle { get => _loanTopupCalculationPageTitle; private set => SetProperty(ref _loanTopupCalculationPageTitle, value); }

        public string LoanTopupCalculationDisplayMessage { get; private set; }

        public bool IsCustomerInitiatedFlow { get; private set; }

        /// <summary>
        /// The offer's amount and number of payments, shown while the customer takes the offer
        /// as it stands.
        /// </summary>
        public string PrequalifiedTopupLoanAmount { get; private set; }

        public string DefaultNumberOfPayments { get; private set; }

        /// <summary>
        /// The employer and the proof of income are asked for only when the customer applies for
        /// more than the pre-qualified amount or for an amount of their own; null otherwise.
        /// </summary>
        public FormField EmployerField { get => _employer; private set => SetProperty(ref _employer, value); }

        public FormField DocumentUpload { get => _documentUpload; private set => SetProperty(ref _documentUpload, value); }

        public ICommand EmployerSearchCommand { get; }

        public ICommand DocumentUploadCommand { get; }

        public ICommand ResetUploadCommand { get; }

        public string LoanTopupAmountText { get => _loanTopupAmountText; private set => SetProperty(ref _loanTopupAmountText, value); }

        public string CurrencySymbol { get; private set; }

        public FormField Amount { get; } = FormFieldGenerator.GenerateAmountFormField();

        /// <summary>
        /// Switches between the pre-qualified amount and applying for more.
        /// </summary>
        public ICommand ApplyMoreCommand { get; }

        public string ApplyMoreCommandText { get => _applyMoreCommandText; private set => SetProperty(ref _applyMoreCommandText, value); }

        public int MinimumTerm { get; private set; }

        public int MaximumTerm { get; private set; }

        public bool IsSliderEnabled { get; private set; }

        /// <summary>
        /// The number of monthly payments the slider is at.
        /// </summary>
        public double SelectedNumberOfPayment
        {
            get => _selectedNumberOfPayment;
            set
            {
                SetProperty(ref _selectedNumberOfPayment, value);
                SelectedNumberOfPaymentsValue = NumberOfPayments.ToString(CultureInfo.CurrentCulture);
            }
        }

        public int NumberOfPayments => (int)Math.Round(SelectedNumberOfPayment);

        public string SelectedNumberOfPaymentsValue { get => _selectedNumberOfPaymentsValue; private set => SetProperty(ref _selectedNumberOfPaymentsValue, value); }

        /// <summary>
        /// Runs when the slider is let go: the instalment must be worked out again.
        /// </summary>
        public ICommand ResetCalculationCommand { get; }

        public ICommand CalculateNewInstallmentCommand { get; }

        /// <summary>
        /// True until the bank has worked out the instalment for the values shown.
        /// </summary>
        public bool IsCalculateRepaymentButtonVisible { get => _isCalculateRepaymentButtonVisible; private set => SetProperty(ref _isCalculateRepaymentButtonVisible, value); }

        public string NewMonthlyInstallment { get => _newMonthlyInstallment; private set => SetProperty(ref _newMonthlyInstallment, value); }

        public ICommand ShowDetailsCommand { get; }

        public byte[] FileByteArray { get; set; }

        public FileResult FileResult { get; set; }

        public LoanTopupCalculationViewModel(IMvxNavigationService navigationService, IAlert alert)
        {
            _employerField.AddValidation(new FormFieldValidationRequired(Resources.LoanTopupCalculationEmployerValidationMessage));
            _documentUploadField.AddValidation(new FormFieldValidationRequired(Resources.LoanTopupCalculationDocumentUploadValidationMessage));
            // A changed amount, employer or document needs a new calculation.
            foreach (var field in new[] { Amount, _employerField, _documentUploadField })
            {
                field.PropertyChanged += (sender, e) => { if (e.PropertyName == nameof(FormField.Value)) ResetCalculation(); };
            }

            EmployerSearchCommand = new CommandEmployerSearch(this, navigationService);
            DocumentUploadCommand = new CommandDocumentUpload(this, navigationService, alert, _documentUploadField);
            ResetUploadCommand = new CommandResetUpload(this, _documentUploadField);
            ApplyMoreCommand = new CommandApplyMore(this);
            ResetCalculationCommand = new CommandResetCalculation(this);
            CalculateNewInstallmentCommand = new CommandCalculateNewInstallment(this);
            ShowDetailsCommand = new CommandShowDetails(this, navigationService);
        }

        public override void Prepare(AccountLoan parameter)
        {
            Parameter = parameter;
            var offer = parameter.LoanDetail.LoanTopupOfferDetail;

            CurrencySymbol = CurrencySymbols.GetFromCode(parameter.CurrencyCode);
            LoanTopupCalculationDisplayMessage = offer.DisplayMessage;
            MinimumTerm = offer.MinimumLoanTerm;
            MaximumTerm = offer.MaximumLoanTerm;
            IsSliderEnabled = MaximumTerm > MinimumTerm;
            DefaultNumberOfPayments = $"{offer.DefaultNumberOfPayments} {Resources.LoanTopupDetailMonthLabel}";
            IsCustomerInitiatedFlow = parameter.LoanTopupFlow == ProductTopupRequestType.ClientInitiated;

            if (offer.PreQualifiedAmount != null)
            {
                PrequalifiedTopupLoanAmount = CultureAwareFormatter.FormatCurrency(offer.PreQualifiedAmount);
                _amountOverLimitValidation = new FormFieldValidationDoubleMaximum((double)offer.PreQualifiedAmount.Amount, Resources.LoanTopupCalculationLoanAmountOverLimitValidationMessage);
                Amount.Value = offer.PreQualifiedAmount.Amount.ToString(CultureInfo.CurrentCulture);
            }

            ApplyFlow();
        }

        /// <summary>
        /// The slider, bound before its bounds, has pulled the number of payments to its minimum
        /// by now: the offer's number is put back once, when the page first shows.
        /// </summary>
        public override void ViewAppearing()
        {
            base.ViewAppearing();
            if (!_hasAppeared)
            {
                _hasAppeared = true;
                SelectedNumberOfPayment = Parameter.LoanDetail.LoanTopupOfferDetail.DefaultNumberOfPayments;
            }
        }

        /// <summary>
        /// Shows the page for the flow the loan is in: the pre-qualified amount (at most that
        /// amount, over the offer's number of payments), or applying for more or for an amount of
        /// one's own (any amount, a chosen number of payments, the employer and a proof of income).
        /// </summary>
        internal void ApplyFlow()
        {
            var offer = Parameter.LoanDetail.LoanTopupOfferDetail;
            var isPrequalified = Parameter.LoanTopupFlow == ProductTopupRequestType.Prequalified;

            LoanTopupCalculationPageTitle = isPrequalified ? Resources.LoanTopupCalculationTitleForPrequalifiedAmountFlow
                : IsCustomerInitiatedFlow ? Resources.LoanTopupCalculationTitleForSelfInitiatedFlow
                : Resources.LoanTopupCalculationTitleForPrequalifiedAmountOverLimitFlow;
            LoanTopupAmountText = isPrequalified ? Resources.LoanTopupCalculationLabelNewLoanAmoun : Resources.LoanTopupCalculationAmounLabelHowMuchWouldYouLikeToBorrow;
            ApplyMoreCommandText = isPrequalified ? Resources.LoanTopupCalculationWantToApplyForMoreCommandText : Resources.LoanTopupCalculationWantThePreQualifiedAmountCommandText;
            EmployerField = isPrequalified ? null : _employerField;
            DocumentUpload = isPrequalified ? null : _documentUploadField;

            if (_amountOverLimitValidation != null)
            {
                Amount.RemoveValidation(_amountOverLimitValidation);
                if (isPrequalified)
                {
                    Amount.AddValidation(_amountOverLimitValidation);
                }
                Amount.ValidateValue(false);
            }

            if (isPrequalified || SelectedNumberOfPayment < MinimumTerm || SelectedNumberOfPayment > MaximumTerm)
            {
                SelectedNumberOfPayment = offer.DefaultNumberOfPayments;
            }

            ResetCalculation();
        }

        internal void ResetCalculation()
        {
            IsCalculateRepaymentButtonVisible = true;
            NewMonthlyInstallment = null;
        }

        /// <summary>
        /// Checks each field shown, showing the message of each that is wrong; true when all are
        /// right.
        /// </summary>
        internal bool Validate()
        {
            var isValid = true;
            foreach (var field in new[] { Amount, EmployerField, DocumentUpload })
            {
                if (field != null)
                {
                    field.ValidateValue(true);
                    isValid &= field.IsValid;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Has the bank work out the top-up for the values entered, with the employer and the
        /// uploaded document where they are asked for, and shows the new monthly instalment.
        /// </summary>
        internal async Task CalculateAsync()
        {
            var amount = new Money(Parameter.CurrencyCode, decimal.Parse(Amount.GetValueAsString(), CultureInfo.CurrentCulture));
            var employer = EmployerField?.Tag as Employer;
            var withDocument = DocumentUpload != null;

            await Parameter.ValidateLoanTopup(amount, NumberOfPayments,
                Parameter.LoanTopupFlow == ProductTopupRequestType.PrequalifiedWithAdditionalFunds,
                withDocument ? FileByteArray : null,
                withDocument ? FileResult?.FileName : null,
                withDocument ? FileResult?.ContentType : null,
                withDocument ? FileByteArray?.Length.ToString(CultureInfo.InvariantCulture) : null,
                employer?.Name, employer?.Identifier);

            Parameter.LoanDetail.LoanTopupAmount = amount;
            Parameter.LoanDetail.NumberOfPayments = NumberOfPayments.ToString(CultureInfo.InvariantCulture);
            var instalment = Parameter.LoanDetail.LoanTopupViewDetail.NewLoanInstallmentAmount;
            NewMonthlyInstallment = instalment == null ? null : CultureAwareFormatter.FormatCurrency(instalment);
            IsCalculateRepaymentButtonVisible = false;
        }
    }
}
