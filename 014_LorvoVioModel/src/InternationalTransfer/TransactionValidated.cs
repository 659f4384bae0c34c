using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.InternationalTransfer
{
    /// <summary>
    /// Details of the international transfer that has been validated.
    /// </summary>
    public class TransactionValidated
    {
        /// <summary>
        /// The reference number.
        /// </summary>
        public string ReferenceNumber { get; set; }

        /// <summary>
        /// The payment reason.
        /// </summary>
        public string PaymentReason { get; set; }

        /// <summary>
        /// The payment detail.
        /// </summary>
        public string PaymentDetail { get; set; }

        /// <summary>
        /// The international transfer charge.
        /// </summary>
        public string InternationalTransferChargeIdentifier { get; set; }

        /// <summary>
        /// The display text paired with InternationalTransferChargeIdentifier; both come from the
        /// same charge description entry in the response.
        /// </summary>
        public string InternationalTransferChargeValue { get; set; }

        /// <summary>
        /// The amount.
        /// </summary>
        public Money Amount { get; set; }

        /// <summary>
        /// A user-friendly nickname for the recipient account number.
        /// </summary>
        public string RecipientAccountNickName { get; set; }

        /// <summary>
        /// The intended recipient's name.
        /// </summary>
        public string RecipientName { get; set; }

        /// <summary>
        /// The recipient's account number, in masked format.
        /// </summary>
        /// <remarks>
        /// e.g. "XXXX XXXX 5678"
        /// </remarks>
        public string RecipientMaskedAccountNumber { get; set; }

        /// <summary>
        /// The recipient's account number, in plain humand readable format.
        /// </summary>
        /// <remarks>
        /// e.g. "9998887775556664443332221110"
        /// </remarks>
        public string RecipientAccountNumber { get; set; }
        /// <summary>
        /// The address.
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// The account holder-side country from the recipient info, distinct from RecipientCountry,
        /// which is the recipient bank's country.
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// The recipient's bank name.
        /// </summary>
        public string RecipientBankName { get; set; }

        /// <summary>
        /// The recipient's SWIFT code.
        /// </summary>
        public string RecipientSWIFT { get; set; }

        /// <summary>
        /// The recipient bank's address, distinct from Address, which comes from the recipient info
        /// itself.
        /// </summary>
        public string RecipientAddress { get; set; }
        /// <summary>
        /// The recipient's country.
        /// </summary>
        public string RecipientCountry { get; set; }

        /// <summary>
        /// The quoted currency i.e the Equivalent amount in ZAR multiplied by the foreign exchange rate.
        /// </summary>
        public Money QuotedCurrency { get; private set; }

        /// <summary>
        /// The remittance info used to validate the international transfer.
        /// </summary>
        public string Remittance { get; set; }

        /// <summary>
        /// The reference/note info used to validate the international transfer.
        /// </summary>
        public string Reference { get; set; }

        /// <summary>
        /// The foreign exchange equivalent amount.
        /// </summary>
        public Money ForeignExchangeEquivalentAmount { get; set; }

        /// <summary>
        /// The transaction charges description.
        /// </summary>
        public string TransactionChargesDescription { get; private set; }

        /// <summary>
        /// Populate class from response
        /// </summary>
        /// <param name="validateResponse">The response</param>
        internal void PopulateFromResponse(ValidateResponse validateResponse)
        {
            PaymentReason = validateResponse.PayRson;
            PaymentDetail = validateResponse.PayDtls;
            Amount = GatewayDataConversionsToModel.Money(nameof(ValidateResponse.TxnAmt), validateResponse.TxnAmt);

            // Recipient and bank fields are set only when the response carries them, so a missing
            // block leaves those properties at their previous values (null on a new instance).
            if (validateResponse.PayInfo != null)
            {
                RecipientAccountNickName = validateResponse.PayInfo.PayNckNam;
                RecipientName = validateResponse.PayInfo.BeneNam;
                RecipientMaskedAccountNumber = validateResponse.PayInfo.MkdActNo;
                RecipientAccountNumber = validateResponse.PayInfo.ActNo;
                Address = validateResponse.PayInfo.Addr;
                Country = validateResponse.PayInfo.Cntry;

                // Bank fields are nested one level deeper and can be absent even when the
                // recipient info is present.
                if (validateResponse.PayInfo.BeneBank != null)
                {
                    RecipientBankName = validateResponse.PayInfo.BeneBank.BnkNam;
                    RecipientSWIFT = validateResponse.PayInfo.BeneBank.SwftCde;
                    RecipientAddress = validateResponse.PayInfo.BeneBank.Addr;
                    RecipientCountry = validateResponse.PayInfo.BeneBank.Cntry;
                }
            }

            ForeignExchangeEquivalentAmount = GatewayDataConversionsToModel.Money(nameof(ValidateResponse.EqAmt), validateResponse.EqAmt);
            // Must run after ForeignExchangeEquivalentAmount is set, because the quote is derived
            // from it and the response's exchange rate.
            QuotedCurrency = SetQuotedCurrency(ForeignExchangeEquivalentAmount, validateResponse.FxRate);
            // ChrgesDesc is dereferenced without a null check, so a response without a charge
            // description throws here.
            InternationalTransferChargeIdentifier = validateResponse.ChrgesDesc.Key;
            InternationalTransferChargeValue = validateResponse.ChrgesDesc.Desc;
            // Only the first remittance part is kept; a missing remittance block leaves Remittance
            // null rather than throwing.
            Remittance = validateResponse.RemInfo?.Part1;
            Reference = validateResponse.TxnNot;
            ReferenceNumber = validateResponse.TxnRefNo;
            TransactionChargesDescription = validateResponse.ChrgMsg;
        }

        /// <summary>
        /// Once-off responses nest the payment fields under PaymentModel and the recipient and bank
        /// under FtJsonMod; none of these are null-checked, so a missing block throws.
        /// </summary>
        internal void PopulateFromResponse(TransferOnceOffValidateResponse validateResponse)
        {
            PaymentReason = validateResponse.PaymentModel.PayRson;
            RecipientAccountNickName = validateResponse.PayeeNkNm;
            RecipientName = validateResponse.FtJsonMod.BenInfo.BilNm;
            // A once-off recipient has no masked number in the response, so this is set to empty
            // rather than left null.
            RecipientMaskedAccountNumber = string.Empty;
            RecipientAccountNumber = validateResponse.FtJsonMod.BenInfo.ActNo;
            Address = validateResponse.FtJsonMod.BenInfo.Addr;
            Country = validateResponse.FtJsonMod.BenInfo.Cntry;
            RecipientBankName = validateResponse.FtJsonMod.BnkInfo.BnkNam;
            RecipientSWIFT = validateResponse.FtJsonMod.BnkInfo.SwftCde;
            RecipientAddress = validateResponse.FtJsonMod.BnkInfo.Addr;
            RecipientCountry = validateResponse.FtJsonMod.BnkInfo.Cntry;
            InternationalTransferChargeIdentifier = validateResponse.PaymentModel.ChrgesDsc.Key;
            InternationalTransferChargeValue = validateResponse.PaymentModel.ChrgesDsc.Desc;
            Remittance = validateResponse.PaymentModel.RemInfo?.Part1;
            Reference = validateResponse.PaymentModel.TxnNot;
            ReferenceNumber = validateResponse.TxnRefNo;
            TransactionChargesDescription = validateResponse.ChrgMsg;
            // The field name passed for conversion messages is the saved-recipient response's
            // EqAmt, even though the value comes from the once-off payment model.
            ForeignExchangeEquivalentAmount = GatewayDataConversionsToModel.Money(nameof(ValidateResponse.EqAmt), validateResponse.PaymentModel.EqAmt);
            // Must follow the line above, since the quote is computed from the equivalent amount
            // just set.
            QuotedCurrency = SetQuotedCurrency(ForeignExchangeEquivalentAmount, validateResponse.PaymentModel.FxRt);
        }

        /// <summary>
        /// The quoted amount is the equivalent amount converted with the rate string, as described
        /// on QuotedCurrency.
        /// </summary>
        private static Money SetQuotedCurrency(Money equivalentAmount, string foreignExchangeRate)
        {
            return GatewayDataConversionsToModel.ConvertFxRateToMoney(foreignExchangeRate, equivalentAmount);
        }
    }
}
