/*
 * Response with customer accounts, a list of PossibleProxyIDs strings and a TxnMsg.
 */
using System.Collections.Generic;
using System.Net.Http;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay
{
    public class CustomerDetailResponse
    {
        /// <summary>
        /// CustActs goes through the named AccountLongForm array converter; PossibleProxyIDs is a
        /// plain List of strings and is null when the key is absent.
        /// </summary>
        [JsonConverter(typeof(AccountLongFormCustomConverterArray))]
        public AccountLongForm[] CustActs { get; set; }
        public List<string> PossibleProxyIDs { get; set; }
        public string TxnMsg { get; set; }

    }
}
