/*
 * Loads the customer's favourite ProxyPay payees and merges the aliases of every favourite into
 * one Recipients list. Each Initialize call that finds favourites builds a new list, so entries
 * from earlier calls do not pile up.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.ProxyPay
{
    public class ProxyRecipients
    {
        public List<Recipient> Recipients { get; private set; }
        
        public async Task Initialize()
        {
            var request = new RetrieveFavouriteListRequest()
            {
                IsProxyPay = "Y"
            };
            
            var response = await StateGatewayClient.DependencyContainer.Resolve<IProxyPay>().ListFavourites(request);

            // With no favourites, Recipients keeps its earlier value, which is null if it was
            // never filled.
            if (response.Content.FavMerchantList.IsNullOrEmpty())
            {
                return;
            }

            // Each favourite adds its alias list to Recipients.
            Recipients = new List<Recipient>();
            foreach (var favouriteMerchant in response.Content.FavMerchantList)
            {
                PopulateFromResponse(favouriteMerchant);
            }
        }

        /// <summary>
        /// Must run after Recipients is created, because it appends to that list.
        /// </summary>
        private void PopulateFromResponse(FavouriteDetails favouriteMerchant)
        {
            // A favourite without an alias list adds nothing to Recipients.
            Recipients.AddRange((favouriteMerchant.ProxyList?.Select(x =>
            {
                var recipient = new Recipient();
                recipient.PopulateFromResponse(x);
                return recipient;
            })).ToListNullSafe());
        }
    }
}
