/*
 * Runs PesaLink registration against the gateway PesaLink service. IsRegisteredForPesaLink records
 * whether the mobile number is registered, and GetAccounts uses that flag to ask for accounts
 * either to register or to deregister. The caller then sets SelectedAccount, validates it to get
 * its phone number and primary-account status, and confirms. Each call resolves the service from
 * the gateway container and reads the response content directly.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PesaLink;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace LorvoVio.Model.Pesalink
{
    public class PesalinkRegistration
    {
        /// <summary>
        /// Defaults to false, so calling GetAccounts before IsRegisteredForPesaLink requests the
        /// registration list.
        /// </summary>
        private bool _isRegistered;

        public List<Account> SourceAccounts { get; private set; }

        public Account SelectedAccount { get; set; }

        public string SelectedAccountPhoneNumber { get; private set; }

        public string SelectedAccountPrimaryAccountStatus { get; private set; }

        public string ConfirmResult { get; private set; }

        public async Task<bool> IsRegisteredForPesaLink()
        {
            var response = await StateGatewayClient.DependencyContainer.Resolve<IPesalink>().IsRegisteredForPesaLink(new PesalinkMobileNumberInitiateRequest());

            _isRegistered = !response.Content.MobNotRegistered;

            return _isRegistered;
        }

        /// <summary>
        /// SelectedAccount must be set first; the primary-account flag is sent as "Y" when
        /// requested and left null otherwise.
        /// </summary>
        public async Task ValidateAccount(bool primaryAccount = false)
        {
            var result = await StateGatewayClient.DependencyContainer.Resolve<IPesalink>().RegisterValidate(new PesalinkRegisterValidateRequest
            {
                ActNo = SelectedAccount.Number,
                PriAcct = primaryAccount ? "Y" : null
            });

            this.SelectedAccountPhoneNumber = result.Content.PhNo;
            this.SelectedAccountPrimaryAccountStatus = result.Content.PriAcct;
        }

        public async Task ConfirmAccount()
        {
            // The execute request carries no fields; only the returned message is kept.
            var result = await StateGatewayClient.DependencyContainer.Resolve<IPesalink>().RegisterExecute(new PesalinkRegisterExecuteRequest());

            this.ConfirmResult = result.Content.TxnMsg;
        }

        public async Task GetAccounts()
        {
            var response = await StateGatewayClient.DependencyContainer.Resolve<IPesalink>().GetAccounts(new PesalinkRegistrationGetAccountsRequest
            {
                TxnTyp = GetTransactionTypeIdentifier()
            });
            PopulateFromResponse(response.Content);
        }

        /// <summary>
        /// SourceAccounts is replaced on every call and is empty when the response has no source
        /// list.
        /// </summary>
        private void PopulateFromResponse(PesalinkRegistrationGetAccountsResponse response)
        {
            SourceAccounts = new List<Account>();

            if (response.SrcLst != null)
            {
                foreach (var sourceAccount in response.SrcLst)
                {
                    Account account = new Account();
                    account.PopulateFromResponse(sourceAccount);

                    this.SourceAccounts.Add(account);
                }
            }
        }

        /// <summary>
        /// Picks the registration code when not registered and the deregistration code when
        /// registered.
        /// </summary>
        private string GetTransactionTypeIdentifier()
        {
            if (!_isRegistered)
            {
                return "REG";
            }
            else
            {
                return "DEREG";
            }
        }
    }
}
