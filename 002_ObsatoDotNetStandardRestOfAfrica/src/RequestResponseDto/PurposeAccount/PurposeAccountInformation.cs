/*
 * Summary data with an array of account name strings, a GatewayMoney total, a bool IsKycComplete
 * and PurTnC text; IsKycComplete reads as false when the key is missing, the same as an explicit
 * false.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PurposeAccount
{
    public class PurposeAccountInformation
    {
        public string[] AcctNameList { get; set; }
        public GatewayMoney TotalPurposeBalance { get; set; }
        public bool IsKycComplete { get; set; }
        public string PurTnC { get; set; }
    }
}
