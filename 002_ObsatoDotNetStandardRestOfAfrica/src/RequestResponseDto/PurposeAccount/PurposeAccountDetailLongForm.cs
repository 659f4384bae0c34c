/*
 * Extends PurposeAccountLongForm with a contribution amount, a DebitAccount, frequency and date
 * strings and DbtRem, and is in turn the base of PurposeAccountDetailResponse.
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
    public class PurposeAccountDetailLongForm : PurposeAccountLongForm
    {
        public GatewayMoney ContributionAmount { get; set; }
        /// <summary>
        /// DebitAccounts holds one DebitAccount object, not a collection.
        /// </summary>
        public DebitAccount DebitAccounts { get; set; }
        public string Frequency { get; set; }
        public string NextContributionDate { get; set; }
        public string DbtRem { get; set; }
    }
}
