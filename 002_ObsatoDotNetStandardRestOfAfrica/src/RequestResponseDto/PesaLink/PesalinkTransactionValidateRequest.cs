/*
 * Request for the transaction validate step in which all seven values, Amt included, are strings,
 * so the amount travels in whatever text form the caller sets. BnkNm and BnkSrtCd are named
 * differently from PesalinkBank's BnkNam and SortCde, so values are copied across by hand.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PesaLink
{ 
    public class PesalinkTransactionValidateRequest
    {
        public string Amt { get; set; }
        public string Curr { get; set; }
        public string FrActNo { get; set; }
        public string PayRsn { get; set; }
        public string BnkNm { get; set; }
        public string BnkSrtCd { get; set; }
        public string RefNo { get; set; }
    }
}
