/*
 * A key-value entry copied from a gateway sender/receiver description, with its Val going into
 * Value.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace LorvoVio.Model.Transfer
{
    public class SenderReceiverDetails : KeyValueInformation
    {
        public void PopulateFromResponse(SenderReceiverDescription senderReceiverDescription)
        {
            Key = senderReceiverDescription.Key;
            Value = senderReceiverDescription.Val;
        }
    }
}
