/*
 * Five independent strings (LndLnNo, PhNo, MobNo, DisplayLabel, RefNo); none are required together
 * or cross-checked.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class ReferenceNumber
    {
        public string LndLnNo { get; set; }

        public string PhNo { get; set; }

        public string MobNo { get; set; }

        public string DisplayLabel { get; set; }

        public string RefNo { get; set; }
    }
}
