/*
 * Response listing ManageProxyDetail entries and a TxnMsg; it extends OneTimePasswordResponse, so
 * that base type's members are read from the same JSON object.
 */
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay
{
    public class RegisteredProxyListResponse : OneTimePasswordResponse
    {
        public List<ManageProxyDetail> ProxyIDs { get; set; }
        public string TxnMsg { get; set; }
    }
}
