/*
 * Holds the result of validating a scanned QR code: the merchant, currency, limit, suggested
 * amount, the accounts the payment may come from and the default-account flags.
 * populateFromResponse copies the gateway response and wraps each source account and each
 * default-account entry in a model object. GetDefaultAccount reads that default list, so it
 * returns an empty string until the object has been populated.
 */
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model.Internals;
using System;
using System.Collections.Generic;
using System.Linq;
using static LorvoVio.Model.Internals.GatewayDataConversionsToModel;

namespace LorvoVio.Model.QRPay
{
    public class ValidateQR
    {
        public string MerchantName { get; set; }
        public CurrencyCode CurrencyCode { get; private set; }
        public Money TransactionLimit { get; set; }
        public List<AccountDetails> SourceAccList { get; set; }
        public string DefaultAmount { get; set; }
        public List<DefaultQR> DefaultAccountList { get; set; }

        public void populateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay.QRCodeValidateResponse response)
        {
            this.MerchantName = response.MerchantNm;
            // The currency and the limit go through the shared conversion helpers; the first
            // argument gives the gateway field's name.
            this.CurrencyCode = CurrencyCode("currency", response.Currency);
            this.TransactionLimit = Money("txnLmt", response.TxnLmt);
            // DefaultAmount is kept as the raw gateway text and is not converted to Money.
            this.DefaultAmount = response?.Amount;
            this.SourceAccList = response.SrcLst?.Select(x =>
            {
                var accountDetails = new AccountDetails();
                accountDetails.PopulateFromResponse(x);
                return accountDetails;

            }).ToListNullSafe();
            this.DefaultAccountList = response.DefaultQRAccount?.Select(x =>
            {
                var defaultQR = new DefaultQR();
                defaultQR.populateFromResponse(x);
                return defaultQR;

            }).ToListNullSafe();
        }

        /// <summary>
        /// Returns the account number of the first entry whose flag is exactly "Y"; the comparison
        /// is case-sensitive, so "y" does not match. For example, flags "N", "Y", "Y" return the
        /// second account. It returns an empty string when the list is null, empty or has no
        /// flagged entry.
        /// </summary>
        public string GetDefaultAccount()
        {
            if (DefaultAccountList?.Count > 0)
            {
                foreach (DefaultQR defaultQR in DefaultAccountList)
                {
                    if (defaultQR.DefaultFlag == "Y")
                    {
                        return defaultQR.AccountNumber;
                    }
                }
            }

            return String.Empty;
        }
    }

    /// <summary>
    /// A single default-account entry copied field by field from the gateway. GetDefaultAccount
    /// reads only its DefaultFlag and AccountNumber.
    /// </summary>
    public class DefaultQR
    {
        public string AccountNumber { get; set; }
        public string BranchCode { get; set; }
        public string CustomerId { get; set; }
        public string DefaultFlag { get; set; }

        public void populateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DefaultAccount account)
        {
            this.AccountNumber = account.AccountNumber;
            this.BranchCode = account.BranchCode;
            this.CustomerId = account.CustomerId;
            this.DefaultFlag = account.DefaultFlag;
        }
    }
}
