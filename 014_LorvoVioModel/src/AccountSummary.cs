/*
 * Loads the customer's account summary from the gateway and stores its parts: the name, the
 * previous login time, the account portfolio, credit card offers, the fingerprint flag and an
 * optional purpose account summary. The portfolio is built through
 * AccountPortolio.ListFromResponse, so entries with unsupported account types are dropped from it.
 */
using System;
using System.Threading.Tasks;
using LorvoVio.Model.Internals;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Collections.Generic;
using LorvoVio.Model.PurposeAccount;

namespace LorvoVio.Model
{
    public class AccountSummary : AccountDetail
    {
        public string Name { get; private set; }
        public DateTime? PreviousLogin { get; private set; }
        public AccountPortolio Portfolio { get; private set; }
        public List<CreditCardOffer> CreditCardOffers { get; private set; }
        public bool FingerprintRegistered { get; private set; }
        public PurposeAccountSummary PurposeAccountSummary { get; private set; }

        public override async Task GetDetail()
        {
            var response = await StateGatewayClient.DependencyContainer
                .Resolve<IAccount>()
                .AccountSummaryDetails();
            
            Name = response.Content.CustProf?.CustNam;
            // The last login time is read in the dd/MM/yyyy HH:mm:ss format. A missing profile
            // passes null.
            PreviousLogin = GatewayDataConversionsToModel.DateTime("custProf.lastLgnTm", response.Content.CustProf?.LastLgnTm, null, "dd/MM/yyyy HH:mm:ss");
            Portfolio = new AccountPortolio(AccountPortolio.ListFromResponse("custActs", response.Content.CustActs));
            CreditCardOffers = CreditCardOffer.ListFromResponse(response.Content.CcOfferDetails);
            FingerprintRegistered = response.Content.FingerprintRegistered;
            // PurposeAccountSummary is replaced only when the response carries one. Otherwise any
            // earlier value stays.
            if (response.Content.PurposeAcct != null)
                PurposeAccountSummary = new PurposeAccountSummary(response.Content.PurposeAcct);
        }
    }
}
