/*
 * Data returned when a credit-card application starts. It includes the holder name, minimum and
 * offered amounts and a protection amount as GatewayMoney, three List<KeyValueDto> option lists,
 * and many cover, file, rate and terms strings. Only the pay list is deserialized through a custom
 * converter; every other member uses Newtonsoft's default handling.
 */
using System.Collections.Generic;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Api;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
	public class CreditCardApplicationInitiateResponse
	{
		[JsonProperty("crdHldNm")]
		public string CrdHldNm { get; set; }

		[JsonProperty("minAmt")]
		public GatewayMoney MinAmt { get; set; }

		[JsonProperty("offerLmt")]
		public GatewayMoney OfferLimit { get; set; }

		/// <summary>
		/// The JsonConverter attribute makes Newtonsoft read payLst with
		/// AccountLongFormCustomConverterArray, so that converter decides how each AccountLongForm
		/// element is built.
		/// </summary>
		[JsonConverter(typeof(AccountLongFormCustomConverterArray))]
		[JsonProperty("payLst")]
		public AccountLongForm[] PayLst { get; set; }

		/// <summary>
		/// The three KeyValueDto lists stay null when their keys are absent.
		/// </summary>
		[JsonProperty("debitDtDtls")]
		public List<KeyValueDto> DebitDtDtls { get; set; }

		/// <summary>
		/// The C# names CrdBranchDtls and CrdInsuranceDtls below differ from their keys branchDetls
		/// and insuranceDetls.
		/// </summary>
		[JsonProperty("branchDetls")]
		public List<KeyValueDto> CrdBranchDtls { get; set; }

		[JsonProperty("insuranceDetls")]
		public List<KeyValueDto> CrdInsuranceDtls { get; set; }

		[JsonProperty("crdProtnAmt")]
		public GatewayMoney CrdProtnAmt { get; set; }

		[JsonProperty("hdrLbl")]
		public string HdrLbl { get; set; }

		[JsonProperty("descDtls")]
		public string DescDtls { get; set; }

		/// <summary>
		/// Each cover field from here down to hmContsCvr is a plain string and is passed through
		/// unparsed.
		/// </summary>
		[JsonProperty("trCvrDtls")]
		public string TrCvrDtls { get; set; }

		[JsonProperty("crSkimCvr")]
		public string CrSkimCvr { get; set; }

		[JsonProperty("lsATMCvr")]
		public string LsATMCvr { get; set; }

		[JsonProperty("purProtnCvr")]
		public string PurProtnCvr { get; set; }

		[JsonProperty("perAccidtCvr")]
		public string PerAccidtCvr { get; set; }

		[JsonProperty("hmContsCvr")]
		public string HmContsCvr { get; set; }

		/// <summary>
		/// fileType and fileSize arrive as text, so any size check needs parsing first.
		/// </summary>
		[JsonProperty("fileType")]
		public string FileType { get; set; }

		[JsonProperty("fileSize")]
		public string FileSize { get; set; }

		[JsonProperty("crdShld")]
		public string CrdShld { get; set; }

		[JsonProperty("intRate")]
		public string IntRate { get; set; }

		[JsonProperty("dispMsg")]
		public string DispMsg { get; set; }

		[JsonProperty("ccTnC")]
		public string CcTnC { get; set; }
	}
}
