/*
 * Returns BillCatLst, BillLst, FrActLst, OwnMobNum and a GatewayMoney TxnLmt, all null until set.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class ListBillersResponse
    {
        public BillerCategory[] BillCatLst { get; set; }
        public Biller[] BillLst { get; set; }

        /// <summary>
        /// Only FrActLst passes through AccountShortFormCustomConverterArray; BillCatLst and
        /// BillLst use Json.NET's default array handling.
        /// </summary>
        [JsonConverter(typeof(AccountShortFormCustomConverterArray))]
        public AccountShortForm[] FrActLst { get; set; }
        public string OwnMobNum { get; set; } 
        public GatewayMoney TxnLmt { get; set; }   
    }
}
