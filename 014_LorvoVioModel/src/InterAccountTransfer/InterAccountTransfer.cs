/*
 * Drives a transfer between the user's own accounts as a fixed sequence against the gateway.
 * Initialize loads the source and destination account lists, and the caller picks one of each.
 * Validate submits amount, reference and today's date, and receives a transaction reference with
 * any foreign-exchange quote. Execute then confirms that reference. State passes between steps
 * through the properties, so Validate needs both accounts selected and Execute needs Validate to
 * have run first.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.InterAccountTransfer;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.InterAccountTransfer
{
    public class InterAccountTransfer
    {
        public IReadOnlyList<Account> FromAccounts { get; private set; }

        public IReadOnlyList<Account> ToAccounts { get; private set; }

        public Account ToAccount { get; private set; }
        public Account FromAccount { get; private set; }
        public Money Amount { get; private set; }
        public string Reference { get; private set; }
        public string TransactionDate { get; private set; }
        public string TransactionReferenceNumber { get; private set; }

        public TransactionDetails TransactionDetails { get; private set; }

        public Money ForeignExchangeEquivalentAmount { get; set; }

        public Money QuotedCurrency { get; private set; }

        public async Task Initialize()
        {
            var interAccountTransferService = StateGatewayClient.DependencyContainer.Resolve<IInterAccountTransfer>();
            var response = await interAccountTransferService.Initialize();

            FromAccounts = AccountPortolio.ListFromResponse("srcLst", response.Content.SrcLst);
            ToAccounts = AccountPortolio.ListFromResponse("payLst", response.Content.PayLst);
        }

        public void FromAccountSelected(Account fromAccount)
        {
            FromAccount = fromAccount;
        }

        public void ToAccountSelected(Account toAccount)
        {
            ToAccount = toAccount;
        }

        /// <summary>
        /// Amount and Reference are stored before the call, so they keep their new values even if
        /// the gateway request fails.
        /// </summary>
        public async Task Validate(Money amount, string reference)
        {
            Amount = amount;
            Reference = reference;

            var interAccountTransferService = StateGatewayClient.DependencyContainer.Resolve<IInterAccountTransfer>();
            // The amount is sent as a plain two-decimal string and the date as dd/MM/yyyy from the
            // device's current local time.
            var response = await interAccountTransferService.Validate(new InterAccountValidateRequest
            {
                FrActNo = FromAccount.Number,
                ToActNo = ToAccount.Number,
                TxnAmt = GatewayDataConversionsFromModel.FromMoney(Amount),
                TxnDt = GatewayDataConversionsFromModel.ToDateTimeWithFormat(DateTime.Now, "dd/MM/yyyy"),
                TxnNot = Reference
            });

            TransactionReferenceNumber = response.Content.TxnRefNo;
            // A missing or unparsable equivalent amount is logged and gives null, which in turn
            // makes QuotedCurrency null.
            this.ForeignExchangeEquivalentAmount = GatewayDataConversionsToModel.Money("EqAmt", response.Content.EqAmt);
            // The exchange rate is wrapped as Money in the equivalent amount's currency.
            this.QuotedCurrency = GatewayDataConversionsToModel.ConvertFxRateToMoney(response.Content.FxRt, ForeignExchangeEquivalentAmount);
        }
        
        public async Task Execute()
        {
            // Only the reference number from Validate is sent; amount and accounts are not
            // repeated here.
            GatewayClientResponse<TransferObsatoExecuteResponse> response = await
                StateGatewayClient.DependencyContainer.Resolve<IInterAccountTransfer>().Execute(
                    new ExecuteRequest {TxnRefNo = TransactionReferenceNumber});
            
            // The confirmation content replaces any earlier TransactionDetails.
            TransactionDetails = TransactionDetails.PopulateFromResponse(response.Content);
        }
    }
}
