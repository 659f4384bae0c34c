/*
 * Request with eleven string fields in which dates, amounts and counts all travel as text, so
 * formatting rests with the caller and nothing here validates them.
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
    public class CreatePurposeAccountRequest
    {
        public string ImageId { get; set; }
        public string GoalTitle { get; set; }
        public string TotGoalAmt { get; set; }
        public string GoalTargetDate { get; set; }
        public string DebitDayFreq { get; set; }
        public string DebitDay { get; set; }
        public string AccNo { get; set; }
        /// <summary>
        /// GoalPaymentNum, SIAmount and SIStartDate are independent strings; this type neither
        /// derives one from another nor checks that they agree with TotGoalAmt.
        /// </summary>
        public string GoalPaymentNum { get; set; }
        public string SIAmount { get; set; }
        public string SIStartDate { get; set; }
        public string KYCUptodate { get; set; }
    }
}
