/*
 * Base request body with five strings and a bool IsProxyPay; ValidateRequest derives from it, and
 * serializing a derived instance includes these properties too.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay
{
    public class ValidateBaseRequest
    {
        public string TerminalId { get; set; }
        /// <summary>
        /// Being a bool, IsProxyPay serializes as true or false and stays false when not set.
        /// </summary>
        public bool IsProxyPay { get; set; }
        public string Narrative { get; set; }
        public string FrmAct { get; set; }
        public string TxnAmt { get; set; }
        public string Action { get; set; }

    }
}
