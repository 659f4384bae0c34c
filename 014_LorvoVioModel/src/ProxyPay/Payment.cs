/*
 * Drives one ProxyPay payment through its steps: load the customer's accounts, pick a source
 * account, validate the alias and amount with the gateway, then execute. Validate stores the
 * alias, amount and description so Execute can resend them with the pay action, which means
 * Execute must follow Validate. SetAccount must come before both, since each reads Account.Number.
 * SetProxyIdentifier changes only the alias and keeps the amount and description from any earlier
 * Validate.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.ProxyPay
{
    public class Payment
    {
        public string BeneficiaryProxyIdentifier { get; private set; }
        public List<AccountCASAWithBranch> Accounts { get; private set; }
        public AccountCASAWithBranch Account { get; private set; }
        public Money Amount { get; private set; }
        public TransactionDetails TransactionDetails { get; private set; }
        public ValidateProxyIdentifier ValidateProxyIdentifier { get; private set; }
        /// <summary>
        /// The description is kept only for Execute, which takes no description parameter.
        /// </summary>
        private string _description;

        public async Task InitializeAccounts()
        {
            Accounts = await StateModel.AccountHolder.ListProxyPayAccounts();
        }
        
        public void SetAccount(AccountCASAWithBranch account)
        {
            Account = account;
        }

        /// <summary>
        /// The values are stored before the gateway call, so they stay changed even if the call
        /// throws.
        /// </summary>
        public async Task Validate(string beneficiaryProxyIdentifier, Money amount, string description, bool saveBeneficiary)
        {
            BeneficiaryProxyIdentifier = beneficiaryProxyIdentifier;
            Amount = amount;
            _description = description;

            var request = new ValidateRequest()
            {
                TerminalId = beneficiaryProxyIdentifier,
                IsQrScanned = false,
                IsProxyPay = true,
                Narrative = description,
                FrmAct = Account.Number,
                TxnAmt = amount.Amount.ToString(),
                AcctDesc = Account.Description,
                SaveAsFav = saveBeneficiary
            };
            
            var response = await StateGatewayClient.DependencyContainer.Resolve<IProxyPay>().Validate(request);
            // A fresh result object replaces the earlier one on each call, and the reply content
            // is passed on without a check.
            ValidateProxyIdentifier = new ValidateProxyIdentifier();
            ValidateProxyIdentifier.PopulateFromResponse(response.Content);
        }

        /// <summary>
        /// Resends the values kept by Validate with the pay action. If SetAccount has not run,
        /// reading Account.Number throws.
        /// </summary>
        public async Task Execute()
        {
            var request = new ValidateBaseRequest()
            {
                TerminalId = BeneficiaryProxyIdentifier,
                IsProxyPay = true,
                Narrative = _description,
                FrmAct = Account.Number,
                TxnAmt = Amount.Amount.ToString(),
                Action = Constants.ProxyPayActionPay
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<IProxyPay>().Execute(request);
            TransactionDetails = TransactionDetails.PopulateFromResponse(response.Content);
        }
        
        public void SetProxyIdentifier(Recipient recipient)
        {
            BeneficiaryProxyIdentifier = recipient.Identifier;
        }
    }
}
