/*
 * Request holding one Status string, fixed by the constructor and exposed read-only; the
 * getter-only property still serializes, and nothing limits which status values are allowed.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionAuthorisation
{
    public class TransactionAuthorisationListRequest
    {
        public string Status { get; }

        public TransactionAuthorisationListRequest(string status)
        {
            Status = status;
        }
    }
}
