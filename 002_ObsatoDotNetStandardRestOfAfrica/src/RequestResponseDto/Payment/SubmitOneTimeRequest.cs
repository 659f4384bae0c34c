/*
 * Twelve strings and one bool for one submission; Amt is text, so no numeric check happens here.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class SubmitOneTimeRequest
    {
        public string BlHodNm { get; set; }
        public string BlHodAd { get; set; }
        public string Bundle { get; set; }
        public string Tier { get; set; }
        public string BunId { get; set; }
        public string Amt { get; set; }
        public string FrActNo { get; set; }
        public string Curr { get; set; }
        public string BilId { get; set; }
        public string NickName { get; set; }
        /// <summary>
        /// SaveBen defaults to false, so leaving it unset and sending false look the same.
        /// </summary>
        public bool SaveBen { get; set; }
        /// <summary>
        /// Refno is cased differently from RefNo in VerificationRequest.
        /// </summary>
        public string Refno { get; set; }
        public string Pkg { get; set; }
    }
}
