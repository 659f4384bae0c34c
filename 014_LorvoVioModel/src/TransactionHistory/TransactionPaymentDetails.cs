/*
 * Gathers the payment side of a past transaction from the history-details response: debit account,
 * date, amounts, fees, charges, payment type, biller data and whether a notice of payment can be
 * downloaded. PopulateFromResponse runs its steps in a fixed order because later steps read
 * earlier results. The debit account must exist before the quoted currency is worked out, and
 * Status must be set before the download flag is computed. Each private helper fills one group of
 * properties from the same response.
 */
using LorvoVio.Model.Extensions;
using LorvoVio.Model.Internals;
using MoneyModel = Obsato.DotNetStandard.DataTypes.Money;
using System;
using System.Collections.Generic;
using Client = Obsato.DotNetStandard.RestOfAfrica.GatewayClient;

namespace LorvoVio.Model.TransactionHistory
{
    public class TransactionPaymentDetails
    {
        public DateTime? TransactionDate { get; private set; }
        public string TransactionNote { get; private set; }
        public string Status { get; private set; }
        public string TotalFee { get; private set; }
        public string PayReason { get; private set; }
        public string ForeignExchangeStaffName { get; private set; }
        public string ForeignExchangeReferenceNumber { get; private set; }
        public TransactionFromAccount FromAccount { get; private set; }
        public string ChargeKey { get; private set; }
        public string ChargeDescription { get; private set; }
        public string Remittance { get; private set; }
        public MoneyModel EquivalentAmount { get; private set; }
        public MoneyModel TransactionAmount { get; private set; }
        public PaymentType PaymentType { get; private set; }
        public string TransactionTypeLabel { get; private set; }
        public string TransactionReferenceNumber { get; private set; }
        public string PayeeNickname { get; private set; }
        public string BillerType { get; private set; }
        public string BillerName { get; private set; }
        public List<ReferenceNumber> ReferenceNumbers { get; private set; }
        public bool CanDownloadNoticeOfPayment { get; private set; }
        public MoneyModel QuotedCurrency { get; private set; }

        public void PopulateFromResponse(Client.RequestResponseDto.TransactionHistory.TransactionHistoryDetailsResponse response)
        {
            // FromAccount is filled first because SetPaymentInformation uses its CurrencyCode for
            // QuotedCurrency.
            FromAccount = new TransactionFromAccount();
            FromAccount.PopulateFromResponse(response.PaymentModel.FromAcct);
            SetPaymentInformation(response);
            SetChargeInformation(response);
            TransactionReferenceNumber = response.TxnRefNo;
            PayeeNickname = response.PayeeNkNm;
            SetBillerInformation(response);
            // Status is set by SetPaymentInformation above. A null or blank status gives false;
            // otherwise the lower-cased status must equal Constants.StatusSuccess.
            CanDownloadNoticeOfPayment = !string.IsNullOrWhiteSpace(Status) && Status.ToLower().Equals(Constants.StatusSuccess);
        }

        private void SetBillerInformation(Client.RequestResponseDto.TransactionHistory.TransactionHistoryDetailsResponse response)
        {
            // ReferenceNumbers is always a list, empty when the response has no biller section or
            // no reference list.
            ReferenceNumbers = new List<ReferenceNumber>();
            if (response.BpJsonMod != null)
            {
                BillerType = response.BpJsonMod.BilTyp;
                BillerName = response.BpJsonMod.BilNm;
                if (response.BpJsonMod.RefNoLst != null)
                {
                    foreach (var referenceNumber in response.BpJsonMod.RefNoLst)
                    {
                        // Each entry keeps the response's order and pairs the display label with
                        // its reference number.
                        ReferenceNumbers.Add(new ReferenceNumber { Label = referenceNumber.DisplayLabel, Value = referenceNumber.RefNo });
                    }
                }
            }
        }

        private void SetPaymentInformation(Client.RequestResponseDto.TransactionHistory.TransactionHistoryDetailsResponse response)
        {
            TransactionDate = GatewayDataConversionsToModel.DateTime(nameof(response.PaymentModel.TxnDt), response.PaymentModel.TxnDt, format: "dd/MM/yyyy HH:mm:ss");
            TransactionNote = response.PaymentModel.TxnNot;
            Status = response.PaymentModel.Stat;
            TotalFee = response.PaymentModel.TotFee;
            PayReason = response.PaymentModel.PayRson;
            ForeignExchangeStaffName = response.PaymentModel.FxStfNm;
            ForeignExchangeReferenceNumber = response.PaymentModel.FxRefNo;
            EquivalentAmount = GatewayDataConversionsToModel.Money(nameof(response.PaymentModel.EqAmt), response.PaymentModel.EqAmt);
            TransactionAmount = GatewayDataConversionsToModel.Money(nameof(response.PaymentModel.TxnAmt), response.PaymentModel.TxnAmt);
            // Only the first part of the remittance information is kept, and Remittance stays null
            // when there is none.
            if (response.PaymentModel.RemInfo != null)
            {
                Remittance = response.PaymentModel.RemInfo.Part1;
            }
            if (response.PayTyp != null)
            {
                // The enum is looked up by matching the type key against description text, while
                // the label is taken from the response as it is.
                PaymentType = response.PayTyp.TypKey.GetValueFromDescription(PaymentType.NotSet);
                TransactionTypeLabel = response.PayTyp.TypLabl;
            }
            else
            {
                // With no payment-type section, the label is the description of NotSet, so the
                // label and the enum agree in this branch.
                PaymentType = PaymentType.NotSet;
                TransactionTypeLabel = PaymentType.GetDescription();
            }
            if (FromAccount != null)
            {
                // The exchange rate is turned into a money value in the debit account's currency.
                QuotedCurrency = GatewayDataConversionsToModel.ConvertFxRateToMoney(response.PaymentModel.FxRt, FromAccount.CurrencyCode);
            }
        }

        private void SetChargeInformation(Client.RequestResponseDto.TransactionHistory.TransactionHistoryDetailsResponse response)
        {
            // Charge key and description stay null when the response has no charge section.
            if (response.PaymentModel.ChrgesDsc != null)
            {
                ChargeKey = response.PaymentModel.ChrgesDsc.Key;
                ChargeDescription = response.PaymentModel.ChrgesDsc.Desc;
            }
        }
    }
}
