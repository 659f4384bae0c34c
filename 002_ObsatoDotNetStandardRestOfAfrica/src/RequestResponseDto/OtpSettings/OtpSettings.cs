/*
 * Enabled and Value are bools that default to false; Label and Text are strings.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.OtpSettings
{
    public class OtpSettings
    {
        public bool Enabled { get; set; }
        public string  Label { get; set; }
        public string Text { get; set; }
        public bool Value { get; set; }        
    }
}
