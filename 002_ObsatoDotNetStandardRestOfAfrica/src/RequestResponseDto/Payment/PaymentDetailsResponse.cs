/*
 * Bundles FrActLst, a PayDetails Pay and several strings and money values;
 * OwnCardPaymentDetailsResponse extends it and hides Pay with its own property.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
        public class PaymentDetailsResponse
        {       
            /// <summary>
            /// Json.NET reads and writes FrActLst through AccountShortFormCustomConverterArray.
            /// </summary>
            [JsonConverter(typeof(AccountShortFormCustomConverterArray))]
            public AccountShortForm[] FrActLst { get; set; }
            public string FrActNo { get; set; }
            public string Curr { get; set; }
            public PayDetails Pay { get; set; }
            public string TxnRefNo { get; set; }
            public string TxnNot { get; set; }
            public string PaySer { get; set; }
            /// <summary>
            /// IntAmt and FxRate are strings, while EqAmt uses GatewayMoney, so mixing them needs
            /// parsing.
            /// </summary>
            public string IntAmt { get; set; }
            public Currency[] CurrLst { get; set; }
            public string FxRate { get; set; }
            public GatewayMoney EqAmt { get; set; }
            public string HelpTxt { get; set; }
            /// <summary>
            /// BqtLst is object[], so its element types depend on whatever fills it; Bqt is a
            /// separate string.
            /// </summary>
            public object[] BqtLst { get; set; }
            public string Bqt { get; set; }
            public string HdTitle { get; set; }
        }
}
