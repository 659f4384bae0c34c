/*
 * Review screen for an international payment: Prepare takes the shared payment parameter and turns
 * its validated transaction into display data, namely the amount, a recipient block, the source
 * account block, a list of optional detail rows and a charges message. The form's Next commands
 * await validation on the same InternationalTransfer before navigating here with that parameter.
 * Two commands are exposed, one to go back and edit and one to make the payment, both built in the
 * constructor with this view model.
 */
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model;
using LorvoVio.ViewModel.Shared;
using LorvoVio.Presentation;
using LorvoVio.Presentation.ContentViewTransactionReview;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.ViewModels;
using LorvoVio.ViewModel.Customisation;
using Microsoft.Extensions.Logging;
using MvvmCross;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using LorvoVio.ViewModel.Resources;
using System.Collections.Generic;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Review
{
    public class ReviewViewModel : MvxNavigationViewModel<ParameterInternationalPayment>, IViewModelCloseCommandAware
    {
        public Money Amount { get; private set; }
        public TransactionDetailRecipient Recipient { get; private set; }
        public TransactionDetailAccount Account { get; private set; }
        public List<ListItemTransactionDetail> TransactionDetails { get; private set; }
        public string TransactionChargeMessage { get; private set; }

        public ICommand EditPaymentDetailsCommand { get; } 
        public ICommand MakePaymentCommand { get; }

        internal ParameterInternationalPayment Parameter { get; private set; }

        public ReviewViewModel(ILoggerFactory loggerFactory, IMvxNavigationService navigationService) : base(loggerFactory, navigationService)
        {
            // Both commands receive this view model; editing uses the shared CommandClose rather
            // than a dedicated command.
            EditPaymentDetailsCommand = new ViewModel.Shared.CommandClose(this, navigationService);
            MakePaymentCommand = new CommandMakePayment(this, navigationService);
        }

        /// <summary>
        /// MvvmCross calls Prepare with the navigation parameter before the view is shown; every
        /// value below is read once here, so later changes to the transfer are not reflected.
        /// </summary>
        public override void Prepare(ParameterInternationalPayment parameter)
        {
            Parameter = parameter;

            // The amount shown is the transfer's Amount, and its currency code is also the base of
            // the FX rate label below.
            Amount = Parameter.InternationalTransfer.Amount;

            Recipient = new TransactionDetailRecipient
            {
                Label = TransactionsViewModelResources.RecipientLabel,
                Description = Parameter.InternationalTransfer.TransactionValidated.RecipientName,
                DetailsLine1 = Parameter.InternationalTransfer.TransactionValidated.RecipientBankName,
                DetailsLine2 = Parameter.InternationalTransfer.TransactionValidated.RecipientAccountNumber
            };
            Account = new TransactionDetailAccount
            {
                Label = TransactionsViewModelResources.AccountLabel,
                Account =  parameter.InternationalTransfer.SelectedFromAccount.Description,
                DetailsLine1 = parameter.InternationalTransfer.SelectedFromAccount.MaskedNumber
            };
            
            // Detail rows are added in a fixed order and only when their value is non-blank or
            // non-null, so the list may be empty.
            List<ListItemTransactionDetail> details = new List<ListItemTransactionDetail>();

            // The row is gated on the charge identifier but displays the charge value text.
            if (!string.IsNullOrWhiteSpace(Parameter.InternationalTransfer.TransactionValidated.InternationalTransferChargeIdentifier))
            {
                details.Add(new ListItemTransactionDetailItem(TransactionsViewModelResources.TransactionsWhoPaysLabel, Parameter.InternationalTransfer.TransactionValidated.InternationalTransferChargeValue));
            }

            if (!string.IsNullOrWhiteSpace(Parameter.InternationalTransfer.TransactionValidated.PaymentReason))
            {
                details.Add(new ListItemTransactionDetailItem(TransactionsViewModelResources.TransactionsReasonForPaymentLabel, Parameter.InternationalTransfer.TransactionValidated.PaymentReason));
            }

            if (!string.IsNullOrWhiteSpace(Parameter.InternationalTransfer.TransactionValidated.Remittance))
            {
                details.Add(new ListItemTransactionDetailItem(TransactionsViewModelResources.TransactionsRemittanceInfoLabel, Parameter.InternationalTransfer.TransactionValidated.Remittance));
            }

            if (!string.IsNullOrWhiteSpace(Parameter.InternationalTransfer.TransactionValidated.Reference))
            {
                details.Add(new ListItemTransactionDetailItem(TransactionsViewModelResources.ReviewLabelReference, Parameter.InternationalTransfer.TransactionValidated.Reference));
            }
                // The FX rate label is formatted from the amount's currency code and the quoted
                // currency.
                var quotedCurrency = Parameter.InternationalTransfer.TransactionValidated.QuotedCurrency;
            if (quotedCurrency != null)
            {
                string rate = UtilitiesString.FormatForexRateLabel(Amount.Code, quotedCurrency);
                details.Add(new ListItemTransactionDetailItem(TransactionsViewModelResources.FxRateLabel, rate));
            }

            var exchangeEquivalentAmount = Parameter.InternationalTransfer.TransactionValidated.ForeignExchangeEquivalentAmount;
            if (exchangeEquivalentAmount != null)
            {
                details.Add(new ListItemTransactionDetailItem(TransactionsViewModelResources.FxEquivalentAmountLabel, CultureAwareFormatter.FormatWithTrailingCurrencyCode(exchangeEquivalentAmount)));

                // The note row is added only when an equivalent amount exists, the country
                // customisation code is "GH" and the transfer type is
                // DomTransferNonResExchangeControl; it has a label and a null value.
                if (StateModel.CountryCustomisation.ISOCountryCode == "GH" && Parameter.InternationalTransfer.TransferType == LorvoVio.Model.InternationalTransfer.TransferType.DomTransferNonResExchangeControl)
                {
                    details.Add(new ListItemTransactionDetailItem(TransactionsViewModelResources.FxRateNote, (string)null));
                }
            }

            TransactionDetails = details;
            // The charges description is copied without any blank check, unlike the detail rows.
            TransactionChargeMessage = Parameter.InternationalTransfer.TransactionValidated.TransactionChargesDescription;
        }
    }
}
