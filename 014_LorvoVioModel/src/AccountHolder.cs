/*
 * Models the signed-in customer: identity, last login, the account portfolio, and the portfolio
 * type and user role that decide administration rights. PopulateFromResponse fills all of these
 * from the account holder response and hands the type and role strings to its second overload,
 * which can also be called alone to update them. The async methods each resolve the IAccount
 * service from the shared dependency container. GetKycDetail stores identity details on this
 * object, while the list methods return freshly built account models for accounts requested with a
 * feature code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

using LorvoVio.Model.Internals;

namespace LorvoVio.Model
{
    public class AccountHolder
    {
        public string Name { get; private set; }
        public string FullName { get; private set; }
        public DateTime? PreviousLogin { get; private set; }
        public AccountPortolio Portfolio { get; private set; }
        public bool NeedsTermsApproval { get; set; }
        public bool FingerprintRegistered { get; private set; }
        public bool HasSeenFingerprintConfirmation { get; set; }
        public AccountPortfolioType AccountPortfolioType { get; private set; }
        public AccountPortfolioUserRole? UserRole { get; private set; }

        /// <summary>
        /// The identity details (KYC) the bank holds, as GetKycDetail last read them.
        /// </summary>
        public string IdentificationNumber { get; private set; }
        public string PhysicalAddress { get; private set; }

        public AccountHolder() {}

        /// <summary>
        /// Retail users can always administer; business users only with the Authorising role, and a
        /// null role counts as not authorising.
        /// </summary>
        public bool CanAdministerPortfolio =>
            AccountPortfolioType == AccountPortfolioType.Retail || 
            (AccountPortfolioType == AccountPortfolioType.Business && UserRole == AccountPortfolioUserRole.Authorising);

        /// <summary>
        /// Starts true, unlike the other flags, which start false.
        /// </summary>
        public bool ShowFingerprintRegisteredOnOtherDeviceMessage { get; set; } = true;

        public void PopulateFromResponse(AccountHolderResponse response)
        {
            
            // CustProf is read null-conditionally, so a response without a profile leaves Name and
            // FullName null and passes a null login time to the converter.
            this.Name = response.CustProf?.CustNam;
            this.FullName = response.CustProf?.custFullNam;
            this.PreviousLogin = GatewayDataConversionsToModel.DateTime("custProf.lastLgnTm", response.CustProf?.LastLgnTm, format: "dd/MM/yyyy HH:mm:ss");
            // Portfolio is rebuilt from CustActs on every call instead of being merged with an
            // earlier one.
            this.Portfolio = new AccountPortolio(AccountPortolio.ListFromResponse("custActs", response.CustActs));                
            this.FingerprintRegistered = response.FingerprintRegistered;

            // Type and role are set last through the string overload, so both code paths convert
            // them the same way.
            PopulateFromResponse(response.UserTyp, response.UserRole);
        }

        public void PopulateFromResponse(string userType, string userRole)
        {
            this.AccountPortfolioType = GatewayDataConversionsToModel.AccountPortfolioType(userType);
            this.UserRole = GatewayDataConversionsToModel.AccountPortfolioUserRole(userRole);
        }

        public async Task<List<AccountTransactional>> ListDebitCardAccounts()
        {
            var response = await StateGatewayClient.DependencyContainer
                .Resolve<IAccount>().CASAAccountsByFeature("DCM_RETRIEVE_LINKED_DC");

            var accounts = new List<AccountTransactional>();
            // With no items the method returns an empty list, never null.
            if (!response.Content.SrcLst.IsNullOrEmpty())
            {
                accounts = response.Content.SrcLst.Select(item => {
                    var account = new AccountTransactional();
                    account.PopulateFromResponse(item);
                    return account;
                }).ToList();
            }

            return accounts;
        }

        public async Task GetKycDetail()
        {
            // Both identity properties are overwritten on every call with whatever the response
            // holds.
            var response = await StateGatewayClient.DependencyContainer.Resolve<IAccount>().GetKycDetail();

            IdentificationNumber = response.Content.CinNo;
            PhysicalAddress = response.Content.PhyAddrs;
        }

        public async Task<List<Account>> ListPurposeAccounts()
        {
            var response = await StateGatewayClient.DependencyContainer
                .Resolve<IAccount>().CASAAccountsByFeature("");

            var accounts = new List<Account>();
            if (!response.Content.SrcLst.IsNullOrEmpty())
            {
                accounts = response.Content.SrcLst.Select(item => {
                    var account = new Account();
                    account.PopulateFromResponse(item);
                    return account;
                }).ToList();
            }

            return accounts;
        }

        public async Task<List<AccountCASAWithBranch>> ListProxyPayAccounts()
        {
            var response = await StateGatewayClient.DependencyContainer
                .Resolve<IAccount>().CASAAccountsByFeature(Constants.FeatureProxyPayAccount);

            // Unlike the other list methods, this one returns null instead of an empty list when
            // the gateway sends no items, so callers must check for null.
            if (!response.Content.SrcLst.IsNullOrEmpty())
            {
                return response.Content.SrcLst.Select(item => {
                    var account = new AccountCASAWithBranch();
                    account.PopulateFromResponse(item);
                    return account;
                }).ToList();
            }

            return null;
        }
    }
}
