/*
 * Copies a gateway charge description into this key/value pair, using its description as the
 * value.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace LorvoVio.Model.InternationalTransfer
{
    public class Charge : KeyValueInformation
    {
        public void PopulateFromResponse(ChargeDescription response)
        {
            Key = response.Key;
            Value = response.Desc;
        }
    }
}
