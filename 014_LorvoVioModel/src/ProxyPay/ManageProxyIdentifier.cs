/*
 * Reads and changes the customer's registered proxy aliases through the gateway's ProxyPay
 * service. GetRegisteredProxies fills the registered list. GetCustomerDetail fills the accounts
 * and the aliases the reply offers for registration. The three action methods each send one
 * ManageProxyRequest, differing only in the action code. They do not refresh any list, so the
 * properties still show the old state until GetRegisteredProxies or GetCustomerDetail runs again.
 * Every call resolves the service from the shared gateway container at the time of the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.ProxyPay
{
    public class ManageProxyIdentifier
    {
        public List<AccountCASAWithBranch> Accounts { get; private set; }
        public List<ManageProxyIdentifierDetail> RegisteredProxyIdentifiers { get; private set; }
        public List<string> PossibleProxyIdentifiers { get; private set; }

        /// <summary>
        /// A null content leaves RegisteredProxyIdentifiers untouched, so it keeps any earlier value
        /// or stays null; an empty alias list clears it.
        /// </summary>
        public async Task GetRegisteredProxies()
        {
            var response = await StateGatewayClient.DependencyContainer.Resolve<IProxyPay>().ListRegisteredProxies();

            if (response.Content != null)
            {
                if(response.Content.ProxyIDs.IsNullOrEmpty())
                {
                    RegisteredProxyIdentifiers = new List<ManageProxyIdentifierDetail>();
                    return;
                }

                RegisteredProxyIdentifiers = ManageProxyIdentifierDetail.FromResponse(response.Content.ProxyIDs);
            }
        }

        /// <summary>
        /// Requests details with the proxy flag set. A null content leaves Accounts and
        /// PossibleProxyIdentifiers exactly as they were.
        /// </summary>
        public async Task GetCustomerDetail()
        {
            var request = new CustomerDetailRequest()
            {
                IsProxyPay = "YES"
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<IProxyPay>().GetCustomerDetails(request);

            if (response.Content != null)
            {
                // An empty or missing account list keeps the previous Accounts. Otherwise each
                // gateway account is wrapped in a new AccountCASAWithBranch and filled in turn.
                if (!response.Content.CustActs.IsNullOrEmpty())
                {
                    Accounts = response?.Content.CustActs.Select(x =>
                    {
                        var account = new AccountCASAWithBranch();
                        account.PopulateFromResponse(x);
                        return account;
                    }).ToListNullSafe();
                }
                
                // An empty or missing alias list also keeps the previous value. This differs from
                // GetRegisteredProxies, which clears its list on an empty reply.
                if (response.Content.PossibleProxyIDs.IsNullOrEmpty())
                {
                    return;
                }
                
                PossibleProxyIdentifiers = response.Content.PossibleProxyIDs;
            }
        }

        /// <summary>
        /// Sends a registration of the alias for the given account. The ManageProxy result is
        /// awaited but never inspected.
        /// </summary>
        public async Task RegisterProxy(string accountNumber, string branchCode, string proxyIdentifier, string accountType)
        {
            var request = new ManageProxyRequest()
            {
                AcctNumber = accountNumber,
                BrnCde = branchCode,
                ActionCde = Constants.ProxyPayActionRegistration,
                ProxyID = proxyIdentifier,
                AcctInfo = accountType,
            };

            await StateGatewayClient.DependencyContainer.Resolve<IProxyPay>().ManageProxy(request);
        }

        /// <summary>
        /// Builds the same request as RegisterProxy but with the update action code.
        /// </summary>
        public async Task UpdateProxy(string accountNumber, string branchCode, string proxyIdentifier, string accountType)
        {
            var request = new ManageProxyRequest()
            {
                AcctNumber = accountNumber,
                BrnCde = branchCode,
                ActionCde = Constants.ProxyPayActionUpdate,
                ProxyID = proxyIdentifier,
                AcctInfo = accountType,
            };

            await StateGatewayClient.DependencyContainer.Resolve<IProxyPay>().ManageProxy(request);
        }

        /// <summary>
        /// Builds the same request shape with the deregistration action code. The result is again
        /// awaited but not inspected.
        /// </summary>
        public async Task DeregisterProxy(string accountNumber, string branchCode, string proxyIdentifier, string accountType)
        {
            var request = new ManageProxyRequest()
            {
                AcctNumber = accountNumber,
                BrnCde = branchCode,
                ActionCde = Constants.ProxyPayActionDeregistration,
                ProxyID = proxyIdentifier,
                AcctInfo = accountType,
            };

            await StateGatewayClient.DependencyContainer.Resolve<IProxyPay>().ManageProxy(request);
        }
    }
}
