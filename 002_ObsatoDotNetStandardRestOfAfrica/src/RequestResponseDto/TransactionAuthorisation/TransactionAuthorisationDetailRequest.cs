/*
 * Holds one TxnRef set by the constructor; the getter-only property still serializes, and its name
 * differs from the TxnRefNo used by other requests.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionAuthorisation
{
    public class TransactionAuthorisationDetailRequest
    {
        public string TxnRef { get; }

        public TransactionAuthorisationDetailRequest(string txnRef)
        {
            TxnRef = txnRef;
        }
    }
}
