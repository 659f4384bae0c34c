using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionAuthorisation
{
    /// <summary>
    /// Result of an approval action, which the gateway may first hold for a one-time password
    /// (the base carries its texts and TxnRefNo). TnsfrDte stays a string exactly as the gateway
    /// sent it.
    /// </summary>
    public class TransactionAuthorisationActionResponse : OneTimePasswordResponse
    {
        public string TnsfrDte { get; set; }
        public string TxnMsg { get; set; }
        public string Note { get; set; }
    }
}
