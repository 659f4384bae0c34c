/*
 * Request with four filter strings, Ben, TxTyp, TxnRefNo and Status; unset ones stay null, and
 * whether nulls are sent depends on the serializer settings in use.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionHistory
{
    public class TransactionHistoryRequest
    {
        public string Ben { get; set; }
        public string TxTyp { get; set; }
        public string TxnRefNo { get; set; }
        public string Status { get; set; }
    }
}
