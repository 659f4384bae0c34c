/*
 * Maps one transaction-type entry from the history response to an id and a label; a null entry
 * leaves both null. TransactionHistory builds its type list from these.
 */
using Client = Obsato.DotNetStandard.RestOfAfrica.GatewayClient;

namespace LorvoVio.Model.TransactionHistory
{
    public class TransactionType
    {
        public string Id { get; private set; }
        public string Label { get; private set; }

        public void PopulateFromResponse(Client.RequestResponseDto.TransactionHistory.TransactionTypeList response)
        {
            if (response != null)
            {
                Id = response.TypKey;
                Label = response.TypLabl;
            }
        }
    }
}
