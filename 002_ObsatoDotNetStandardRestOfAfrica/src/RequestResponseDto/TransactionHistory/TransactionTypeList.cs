/*
 * One option in TxTypLst, pairing a TypKey with a TypLabl string; despite its name, it holds a
 * single entry, not a list.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionHistory
{
    public class TransactionTypeList
    {
        public string TypKey { get; set; }
        public string TypLabl { get; set; }
    }
}
