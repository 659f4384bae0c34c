using System.Collections.Generic;
using System.Linq;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;

namespace LorvoVio.Model
{
    public static class PayeeCollection
    {
        /// <summary>
        /// One payee per biller, in the gateway's order, each labelled with the category whose key
        /// matches its biller type (empty when none does). Null billers give an empty list.
        /// </summary>
        public static IReadOnlyList<Payee> PopulateFromResponse(IEnumerable<BillerCategory> billerCategories, IEnumerable<Biller> billers)
        {
            var payees = new List<Payee>();

            foreach (var biller in billers ?? Enumerable.Empty<Biller>())
            {
                var payee = Payee.FromResponse(biller);
                payee.Category = billerCategories?.FirstOrDefault(category => category.TypKey == biller.BilTyp)?.TypLabl ?? string.Empty;
                payees.Add(payee);
            }

            return payees;
        }
    }
}
