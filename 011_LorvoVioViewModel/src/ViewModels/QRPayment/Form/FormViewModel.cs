/*
 * Runs a QR payment in one of two modes fixed by the code passed to Prepare: with no customer code
 * the page pays a merchant, and with one it receives from a customer. When paying, the first
 * appearance starts a scan. ScanAsync reads the code, has the bank validate it through Payment,
 * and fills the payee, the source account and any preset amount before setting IsScanned.
 * CommandPay runs only once the amount is valid and IsScanned is true. It then either sends a
 * receive request or executes the payment, and opens the success screen with the reference.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.Model.QRPay;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.ViewModels.MerchantManagement;
using LorvoVio.ViewModel.ViewModels.MerchantQRPayment.Success;
using LorvoVio.ViewModel.ViewModels.QRPayment.TransactionReceipt;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.ViewModel.ViewModels.QRPayment.Form
{
    /// <summary>
    /// A payment by QR code. Opened without a code (the Scan to pay shortcut), it scans a
    /// merchant's code, which the bank reads (QRPayment.Validate), and pays the amount entered from
    /// the customer's default account. Opened with the code of a customer that a merchant scanned,
    /// it takes the amount entered from that customer's account into the merchant's.
    /// </summary>
    [MenuNavigation("BB_QR_PAY")]
    public class FormViewModel : MvxViewModel<string>
    {
        /// <summary>
        /// The navigation service is shared with the nested CommandPay, which reaches these private
        /// fields directly.
        /// </summary>
        private readonly IMvxNavigationService _navigationService;
        /// <summary>
        /// Non-null means receiving mode; Title, PayButtonText and CommandPay all branch on it
        /// through IsReceiving.
        /// </summary>
        private string _customerQRCode;
        private string _payeeName;
        private string _fromAccountText;
        private bool _isScanned;
        /// <summary>
        /// Limits the automatic scan to the first appearance; a cancelled scan is not repeated when
        /// the page reappears, and the user rescans with ScanCommand.
        /// </summary>
        private bool _scanStarted;

        public FormViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            // Amount is the only field in PaymentForm, so the form is valid exactly when the
            // amount is.
            Amount = FormFieldGenerator.GenerateAmountFormField();
            PaymentForm = new Obsato.DotNetStandard.ViewModel.Input.Form();
            PaymentForm.AddField(Amount);
            ScanCommand = new CommandNavigate(ScanAsync);
            PayCommand = new CommandPay(this);
        }

        /// <summary>
        /// Keeps the validated code data and the default account number between the scan and the
        /// pay step.
        /// </summary>
        internal Model.QRPay.QRPayment Payment { get; } = new Model.QRPay.QRPayment();

        /// <summary>
        /// Chosen by ScanAsync and null until a code has been validated.
        /// </summary>
        internal AccountDetails FromAccount { get; private set; }

        public Obsato.DotNetStandard.ViewModel.Input.Form PaymentForm { get; }

        public FormField Amount { get; }

        /// <summary>
        /// True when a merchant takes a payment from a customer's code.
        /// </summary>
        public bool IsReceiving => _customerQRCode != null;

        public string Title => IsReceiving ? Resources.ReceivePaymentTitle : Resources.ScanToPayTitle;

        public string PayButtonText => IsReceiving ? Resources.ReceivePaymentButtonText : Resources.PayButtonText;

        /// <summary>
        /// Who is paid: the merchant the code names.
        /// </summary>
        public string PayeeName
        {
            get => _payeeName;
            private set => SetProperty(ref _payeeName, value);
        }

        public string FromAccountText
        {
            get => _fromAccountText;
            private set => SetProperty(ref _fromAccountText, value);
        }

        /// <summary>
        /// True once there is a code to pay; until then the page offers to scan one.
        /// </summary>
        public bool IsScanned
        {
            get => _isScanned;
            private set
            {
                // IsNotScanned is computed, so its change notice is raised here by hand or the
                // scan prompt would stay visible.
                SetProperty(ref _isScanned, value);
                RaisePropertyChanged(nameof(IsNotScanned));
            }
        }

        public bool IsNotScanned => !IsScanned;

        public ICommand ScanCommand { get; }

        public ICommand PayCommand { get; }

        public override void Prepare(string customerQRCode)
        {
            // A receiving page already has its code, so it is marked scanned at once. The payee is
            // a fixed text because the customer's name is not known here.
            _customerQRCode = customerQRCode;
            PayeeName = Resources.CustomerQRCodeText;
            IsScanned = true;
        }

        /// <summary>
        /// A customer's payment scans as the page first shows.
        /// </summary>
        public override void ViewAppearing()
        {
            base.ViewAppearing();
            // Receiving pages never scan, and the flag is set before executing so a quick
            // reappearance cannot start a second scan.
            if (!IsReceiving && !_scanStarted)
            {
                _scanStarted = true;
                ScanCommand.Execute(null);
            }
        }

        private async Task ScanAsync()
        {
            var qrCode = await QRCodeScanner.ScanAsync();
            // Null covers a cancelled photo, no camera and no readable code; the scanner has
            // already alerted for the last two.
            if (qrCode == null)
            {
                return;
            }

            // The validation runs inside OperationLoad, and its result is read from Payment
            // afterwards. A null ValidatedQRData leaves the page unscanned, so Pay stays
            // unavailable.
            await new OperationLoad(() => Payment.Validate(qrCode)).ExecuteAsync();
            var validated = Payment.ValidatedQRData;
            if (validated == null)
            {
                return;
            }

            // Prefers the default account, then the first one. With accounts A1 and A2 and default
            // A2, A2 is chosen. With no match, A1 is chosen. An empty list gives null.
            FromAccount = validated.SourceAccList.FirstOrDefault(account => account.Number == Payment.DefaultAccountNo) ?? validated.SourceAccList.FirstOrDefault();
            // For example "Savings ****1234" from the description and masked number; null when no
            // account was found.
            FromAccountText = FromAccount == null ? null : $"{FromAccount.Description} {FromAccount.MaskedNumber}";
            PayeeName = validated.MerchantName;
            // A preset amount from the code replaces the entry; otherwise what the user typed is
            // kept.
            if (!string.IsNullOrEmpty(validated.DefaultAmount))
            {
                Amount.Value = validated.DefaultAmount;
            }

            // Set last, so Pay becomes available only after the payee and account are filled.
            IsScanned = true;
        }

        /// <summary>
        /// Pays the amount (or, for a merchant, takes it), then shows that it went through.
        /// </summary>
        private class CommandPay : CommandBaseActivityIndicatorAsync
        {
            private readonly FormViewModel _viewModel;

            public CommandPay(FormViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            public override bool MayContinueWithExecute()
            {
                // Validate runs first so IsValid reflects the current amount; the invalidity
                // message is not used here.
                _viewModel.PaymentForm.Validate(out string invalidityMessage);
                return _viewModel.PaymentForm.IsValid && _viewModel.IsScanned;
            }

            public override async Task ExecuteImplementationAsync(object parameter)
            {
                // Parsed in the user's culture with thousands separators allowed. For example,
                // "1,250.5" under en-US gives 1250.5.
                var amount = decimal.Parse(_viewModel.Amount.GetValueAsString(), NumberStyles.Number, CultureInfo.CurrentCulture);
                if (_viewModel.IsReceiving)
                {
                    // The bank gets the amount in invariant form, 1250.5 becoming "1250.50", in
                    // KES, with the device's local time as dd/MM/yyyy HH:mm:ss.
                    var response = await Merchant.Service.ReceivePayment(new QRCodePaymentExecuteRequest
                    {
                        Qrcode = _viewModel._customerQRCode,
                        TxnAmt = amount.ToString("0.00", CultureInfo.InvariantCulture),
                        Curr = CurrencyCode.KES.ToString(),
                        TxnDt = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)
                    });
                    // Receiving has no receipt, so the success screen gets only the bank's
                    // reference.
                    await _viewModel._navigationService.Navigate<SuccessViewModel, ParameterQRPaymentSuccess>(new ParameterQRPaymentSuccess(response.Content.RefNo, null));
                    return;
                }

                var validated = _viewModel.Payment.ValidatedQRData;
                var from = _viewModel.FromAccount;
                // Pays from the chosen account in the currency the code carries and returns the
                // transaction reference used below.
                var reference = await _viewModel.Payment.Execute(from.Number, new Money(validated.CurrencyCode, amount), _viewModel.PayeeName);
                // Display texts only; the amount shows as "#,0.00" after the currency code, e.g.
                // "KES 1,250.50".
                var receipt = new ParameterTransactionReceipt
                {
                    MerchantName = validated.MerchantName,
                    TransactionAmount = $"{validated.CurrencyCode} {amount.ToString("#,0.00", CultureInfo.InvariantCulture)}",
                    AccountNumber = validated.MerchantName,
                    PayerName = StateModel.AccountHolder?.FullName,
                    TransactionAccount = _viewModel.FromAccountText,
                    TransactionIdentifier = reference,
                    TransactionDateTime = DateTime.Now.ToString("dd MMM yyyy HH:mm", CultureInfo.InvariantCulture)
                };
                await _viewModel._navigationService.Navigate<SuccessViewModel, ParameterQRPaymentSuccess>(new ParameterQRPaymentSuccess(reference, receipt));
            }
        }
    }
}
