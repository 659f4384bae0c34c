/*
 * Next step for a payment to a new beneficiary: it gathers the form's chosen account, amount,
 * currency, charge, payment reason and negotiated rate together with the beneficiary details from
 * the three new-recipient steps, packs them into one NewRecipientValidate request, awaits
 * ValidateNewRecipient on the shared international transfer, and then opens the review screen with
 * the same parameter object. MayContinueWithExecute gates this on both forms being valid, and two
 * helpers turn the chosen SWIFT branches into bank records.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model;
using LorvoVio.Model.InternationalTransfer;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Review;
using MvvmCross.Navigation;



namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Form
{
    public class CommandBeneficiaryNewNext : CommandBaseActivityIndicatorAsync
    {
        private readonly FormViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        internal CommandBeneficiaryNewNext(string label, FormViewModel viewModel, IMvxNavigationService navigationService) : base(label)
        {
            _navigationService = navigationService;
            _viewModel = viewModel;
        }

        /// <summary>
        /// Validate is called on both forms for its side effects; the out message is discarded and
        /// the answer comes from each form's IsValid afterwards, so both forms are refreshed even
        /// when the first is invalid.
        /// </summary>
        public override bool MayContinueWithExecute()
        {
            _viewModel.PayeePayerForm.Validate(out string _);
            _viewModel.TransactionDetailForm.Validate(out string _);
            return _viewModel.PayeePayerForm.IsValid && _viewModel.TransactionDetailForm.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // Stays null unless a reason field exists and the transfer has reasons, so
            // PaymentReasonKey and PaymentDetails are then sent as null.
            PaymentReason paymentReason = null;
            ListItemAccount account = _viewModel.FromAccount.Value as ListItemAccount;
            ParameterBeneficiaryNew recipientNew = _viewModel.Parameter.RecipientNew;
            // Charge and currency come from the Tag of the selected ListItem; a field with no
            // selection or a different value type throws here.
            var charge = (Charge)((ListItem)_viewModel.Charge.Value).Tag;
            var currencySelected = (CurrencyCode)(_viewModel.Currency.Value as ListItem).Tag;
            double? rate = null;
            string? reference = null;

            // FxRate and FxReference stay null unless a negotiated rate and an entered reference
            // are present, each checked independently of the other.
            if (_viewModel.CurrentNegotiatedRate != null) 
            {
                rate = System.Convert.ToDouble(_viewModel.CurrentNegotiatedRate.Amount) ; 
            }
            if (_viewModel.NegotiatedRateDetail != null && _viewModel.NegotiatedRateDetail.EnteredNegotiatedRateReference != null)
            {
                reference = _viewModel.NegotiatedRateDetail.EnteredNegotiatedRateReference;
            }
            // The account type sent is derived from the beneficiary's account/IBAN text rather
            // than chosen by the user.
            var recipientNewAccountCategory = AccountNumberCategorizer.DetermineCategory(recipientNew.InternationalPaymentRecipientNewStep2.AccountIBAN);
            if (_viewModel.PaymentReason != null && _viewModel.Parameter.InternationalTransfer.HasPaymentReasons) paymentReason = (PaymentReason)((ListItem)_viewModel.PaymentReason.Value).Tag;

            // Amount text is parsed with decimal.Parse, so text that isn't a number in the current
            // culture throws before any service call; the beneficiary name is used for both Name
            // and Nickname.
            var newRecipientValidate = new NewRecipientValidate
            {
                Bank = GetRecipientBank(recipientNew),
                UrgentTransferBankCode = recipientNew.InternationalPaymentRecipientNewStep3.LocalUrgentTransferBankCode,
                UrgentTransferBranchCode = recipientNew.InternationalPaymentRecipientNewStep3.LocalUrgentTransferBranchCode,
                ClearingNetwork = recipientNew.InternationalPaymentRecipientNewStep2.ClearingNetwork,
                ClearingCode = recipientNew.InternationalPaymentRecipientNewStep2.ClearingCode,
                IntermediaryBank = GetIntermediaryBank(recipientNew),
                Amount = new Money(currencySelected, decimal.Parse(_viewModel.Amount.Value.ToString())),
                Charges = charge.Key,
                PaymentReasonKey = paymentReason?.Key,
                PaymentDetails = paymentReason?.PaymentDetailsKey,
                Name = recipientNew.InternationalPaymentRecipientNewStep1.BeneficiaryName,
                AccountNumber = recipientNew.InternationalPaymentRecipientNewStep2.AccountIBAN,
                AccountType = recipientNewAccountCategory,
                Address1 = recipientNew.InternationalPaymentRecipientNewStep1.Address1,
                Address2 = recipientNew.InternationalPaymentRecipientNewStep1.Address2,
                City = recipientNew.InternationalPaymentRecipientNewStep1.City,
                MustSaveRecipient = recipientNew.InternationalPaymentRecipientNewStep3.MustSaveRecipient,
                FromAccountNumber = account.Account.Number,
                Nickname = recipientNew.InternationalPaymentRecipientNewStep1.BeneficiaryName,
                FxRate = rate,
                FxReference = reference
            };
            // Country is set only when step 1 holds a ListItem, whose Tag is a Country; otherwise
            // the request carries no country.
            if (recipientNew.InternationalPaymentRecipientNewStep1.Country is ListItem countryItem)
                newRecipientValidate.Country = ((Country)countryItem.Tag).Code;

            if (_viewModel.Remittance != null)
                newRecipientValidate.Remittance1 = _viewModel.Remittance?.GetValueAsString();

            if (_viewModel.Reference != null)
                newRecipientValidate.Reference = _viewModel.Reference.GetValueAsString();

            // ExecuteServiceCallCounter is reset to 1 before the validation call; navigation to
            // review only happens after ValidateNewRecipient completes, so an exception from it
            // keeps the user on the form.
            _viewModel.Parameter.InternationalTransfer.ExecuteServiceCallCounter = 1;
            await _viewModel.Parameter.InternationalTransfer.ValidateNewRecipient(account.Account, newRecipientValidate);
            await _navigationService.Navigate<ReviewViewModel, ParameterInternationalPayment>(_viewModel.Parameter);
        }

        /// <summary>
        /// Builds the beneficiary bank from the step 3 SWIFT branch; BeneficiarySWIFTCode and its
        /// Branch must be set, and the branch's city is sent as the bank's first address line.
        /// </summary>
        private RecipientNewBank GetRecipientBank(ParameterBeneficiaryNew newRecipientBeneficiary)
        {
            return
                new RecipientNewBank
                {
                    SWIFT = newRecipientBeneficiary.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.SWIFTCode,
                    Name = newRecipientBeneficiary.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.BankName,
                    Country = newRecipientBeneficiary.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.Country,
                    Code = newRecipientBeneficiary.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.BankCode,
                    Address1 = newRecipientBeneficiary.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.City,
                    BranchCode = newRecipientBeneficiary.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.Code
                };
        }
        /// <summary>
        /// Intermediary bank is optional; null means none was chosen. Unlike the beneficiary bank
        /// it carries no country.
        /// </summary>
        private RecipientNewBank GetIntermediaryBank(ParameterBeneficiaryNew newRecipientBeneficiary)
        {
            // Only the SWIFT code object is null-checked; when present, its Branch is read
            // directly, with the city again going to Address1.
            if (newRecipientBeneficiary.InternationalPaymentRecipientNewStep3.IntermediaryBankSWIFTCode != null)
            {
                return new RecipientNewBank
                {
                    SWIFT = newRecipientBeneficiary.InternationalPaymentRecipientNewStep3.IntermediaryBankSWIFTCode.Branch.SWIFTCode,
                    Name = newRecipientBeneficiary.InternationalPaymentRecipientNewStep3.IntermediaryBankSWIFTCode.Branch.BankName,
                    Code = newRecipientBeneficiary.InternationalPaymentRecipientNewStep3.IntermediaryBankSWIFTCode.Branch.BankCode,
                    Address1 = newRecipientBeneficiary.InternationalPaymentRecipientNewStep3.IntermediaryBankSWIFTCode.Branch.City,
                    BranchCode = newRecipientBeneficiary.InternationalPaymentRecipientNewStep3.IntermediaryBankSWIFTCode.Branch.Code
                };
            }
            else
            {
                return null;
            }
        }
    }
}
