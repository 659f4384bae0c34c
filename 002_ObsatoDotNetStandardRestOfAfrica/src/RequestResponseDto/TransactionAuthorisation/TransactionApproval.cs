/*
 * Holds five strings describing one approval action; ActionDate stays text, so ordering approvals
 * by date is up to the caller, and a missing key leaves its property null.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionAuthorisation
{
    public class TransactionApproval
    {
        public string ActionBy { get; set; }
        public string ActionDate { get; set; }
        public string Status { get; set; }
        public string Comment { get; set; }
        public string AuthorizerName { get; set; }
    }
}
