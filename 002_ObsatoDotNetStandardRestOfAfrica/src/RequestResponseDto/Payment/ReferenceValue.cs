/*
 * A Key and Val string pair, listed in BillerReference.RefValLst.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class ReferenceValue
    {
        public string Key { get; set; }
        public string Val { get; set; }
    }
}
