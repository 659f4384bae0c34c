/*
 * Transfer form data with amounts, currency, charge, reason and sender-receiver options, source
 * accounts, remittance details and FX strings.
 */
using System.Net.Http;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer
{
	public class PaymentModel
	{
	    public GatewayMoney TxnAmt { get; set; }
	    public GatewayMoney EqAmt { get; set; }
	    public Currency[] CurrLst { get; set; }
	    /// <summary>
	    /// ChrgesDesc holds an array and ChrgesDsc a single ChargeDescription; the names differ by
	    /// one letter, so each binds its own key.
	    /// </summary>
	    public ChargeDescription[] ChrgesDesc { get; set; }
	    public ChargeDescription ChrgesDsc { get; set; }
	    public PayReason[] PayRsonDtls { get; set; }
	    public SenderReceiverDescription[] SendRecLst { get; set; }

	    /// <summary>
	    /// SrcLst uses the array converter, while the other arrays in this class use default
	    /// handling.
	    /// </summary>
	    [JsonConverter(typeof(AccountLongFormCustomConverterArray))]
	    public AccountLongForm[] SrcLst { get; set; }
	    public Remittance RemInfo { get; set; }
	    /// <summary>
	    /// FxRt, FxRefNo and the other FX values are strings, so no rate arithmetic happens in this
	    /// type.
	    /// </summary>
	    public string FxRt { get; set; }
        public string FxStfNm { get; set; }   
	    public string PayRson { get; set; }
	    public string PayDtls { get; set; }
	    public string FxRefNo { get; set; }
	    public GatewayMoney TxnLmt { get; set; }
	    public string TxnNot { get; set; }

	}
}
