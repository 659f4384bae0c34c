/*
 * Maps gateway alias records to model objects holding the alias, the account number and the
 * account info text. The public list factory runs each record through the private single-record
 * factory.
 */
using System.Collections.Generic;
using System.Linq;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay;

namespace LorvoVio.Model.ProxyPay
{
    public class ManageProxyIdentifierDetail
    {
        public string Identifier { get; private set; }
        public string AccountNumber { get; private set; }
        public string AccountDescription { get; private set; }

        /// <summary>
        /// Keeps the input order and count. A null record becomes an object with every field null
        /// rather than being dropped.
        /// </summary>
        public static List<ManageProxyIdentifierDetail> FromResponse(IEnumerable<ManageProxyDetail> response)
        {
            return response.Select(FromResponse).ToList();
        }

        private static ManageProxyIdentifierDetail FromResponse(ManageProxyDetail response)
        {
            var manageProxyIdentifierDetail = new ManageProxyIdentifierDetail();
            manageProxyIdentifierDetail.PopulateFromResponse(response);
            return manageProxyIdentifierDetail;
        }

        private void PopulateFromResponse(ManageProxyDetail response)
        {
            if (response == null)
            {
                return;
            }

            Identifier = response.ProxyID;
            AccountNumber = response.AcctNum;
            AccountDescription = response.AcctInfo;
        }
    }
}
