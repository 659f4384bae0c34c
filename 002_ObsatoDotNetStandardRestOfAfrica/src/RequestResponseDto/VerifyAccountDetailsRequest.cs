/*
 * Collects identity, DateOfBirth, card, branch and UserType fields, all as strings. DebtCardDigit1
 * to DebtCardDigit4 are four separate entries, the same count as the Position fields of
 * GetDebitCardRandomDigitsResponse. Date fields are unparsed text, so their format is left to
 * whoever fills them.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class VerifyAccountDetailsRequest
    {
        public string IdTyp { get; set; }

        public string IdNum { get; set; }

        public string DateOfBirth { get; set; }

        public string CardTyp { get; set; }

        public string CardNum { get; set; }

        public string DebtCardDigit1 { get; set; }

        public string DebtCardDigit2 { get; set; }

        public string DebtCardDigit3 { get; set; }

        public string DebtCardDigit4 { get; set; }

        public string DebtCardExpDt { get; set; }

        public string DebtCardCvv { get; set; }

        public string BrchCd { get; set; }

        public string UserType { get; set; }
    }
}
