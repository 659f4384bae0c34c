/*
 * Request with three strings, AccNo, ToAcc and IsMature; IsMature is text rather than a bool, so
 * whatever string the caller sets is what gets sent.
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
     public class ClosePurposeAccountRequest
    { 
        public string AccNo { get; set; }
        public string ToAcc { get; set; }
        public string IsMature { get; set; }

    }
}
