/*
 * Three settable strings, plus a constant offered as one LookUpType value.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.GhIPSS
{
    public class BankLookupRequest
    {
        /// <summary>
        /// A const is copied into calling code at compile time, so changing its value needs those
        /// callers rebuilt.
        /// </summary>
        public const string LookUpTypeVerifyBank = "VerifyGhipssBank";

        public string BnkCde { get; set; }
        public string BnkNm { get; set; }
        public string LookUpType { get; set; }
    }
}
