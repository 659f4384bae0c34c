/*
 * Request with eight strings, among them TxnAmt, TxnDt, Curr, FromAcct and CreditCardNo; all
 * travel as text, so formatting rests with the caller and no field is checked or required here.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay
{
    public class QRCodePaymentExecuteRequest
    {
        public string TxnAmt { get; set; }
        public string Qrcode { get; set; }
        public string TxnDt { get; set; }
        public string Curr { get; set; }
        public string TxnNot { get; set; }
        public string FromAcct { get; set; }
        public string CreditCardNo { get; set; }
        public string BranchCd { get; set; }
    }
}
