/*
 * Response with a GatewayMoney TotalSaved and a List of PurposeAccountLongForm; entries
 * deserialize as that base type only, so fields of the detail subclasses are not filled here.
 */
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PurposeAccount
{
    public class PurposeAccountListResponse
    {
        public GatewayMoney TotalSaved { get; set; }
        public List<PurposeAccountLongForm> AccLst { get; set; }
    }
}
