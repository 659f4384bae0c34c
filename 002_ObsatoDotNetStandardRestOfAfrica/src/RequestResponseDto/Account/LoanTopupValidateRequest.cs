/*
 * Validation body for a loan top-up: amount, currency and payment count as strings, an optional
 * file described by four fields, an isMrPreQ string, and employer id and name.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Api;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
	public class LoanTopupValidateRequest
	{
		[JsonProperty(PropertyName = "amt")]
		public string Amt { get; set; }

		[JsonProperty(PropertyName = "curr")]
		public string Curr { get; set; }

		[JsonProperty(PropertyName = "noOfPmts")]
		public string NoOfPmts { get; set; }

		/// <summary>
		/// FileData is text, so file bytes must be encoded before assignment. FileContentType,
		/// FileName and FileSize describe the same file.
		/// </summary>
		[JsonProperty(PropertyName = "fileData")]
		public string FileData { get; set; }

		[JsonProperty(PropertyName = "fileContentType")]
		public string FileContentType { get; set; }

		[JsonProperty(PropertyName = "fileName")]
		public string FileName { get; set; }

		[JsonProperty(PropertyName = "fileSize")]
		public string FileSize { get; set; }

		/// <summary>
		/// Uses the same isMrPreQ key as CreditCardApplicationExecuteRequest, also as a string.
		/// </summary>
		[JsonProperty(PropertyName = "isMrPreQ")]
		public string IsMrPreQ { get; set; }

		/// <summary>
		/// employerNm is also a key returned by LoanTopupCalculationDetail.
		/// </summary>
		[JsonProperty(PropertyName = "employerID")]
		public string EmployerID { get; set; }

		[JsonProperty(PropertyName = "employerNm")]
		public string EmployerNm { get; set; }

	}
}
