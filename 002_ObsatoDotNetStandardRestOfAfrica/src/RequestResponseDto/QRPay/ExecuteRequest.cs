/*
 * Request with TxnAmt, FrmAct, Action and Narrative strings, the same names ValidateBaseRequest
 * uses, though the two classes share no base type.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay
{
    public class ExecuteRequest
    {
        public string TxnAmt { get; set; }
        public string FrmAct { get; set; }
        public string Action { get; set; }
        public string Narrative { get; set; }
    }
}
