/*
 * Base purpose account shape with name, number, due date, image, status and two GatewayMoney
 * amounts, shared by the list response and the detail types.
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
    public class PurposeAccountLongForm
    {
        public string ActNm { get; set; }
        public string ActNo { get; set; }
        /// <summary>
        /// DueDate is a plain string rather than a date type, so comparing or sorting by it is left
        /// to the caller.
        /// </summary>
        public string DueDate { get; set; }
        public string ActImg { get; set; }
        public string Status { get; set; }
        public GatewayMoney TotalSIAmt { get; set; }
        public GatewayMoney CurBal { get; set; }
    }
}
