using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model.Extensions;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model
{
    /// <summary>
    /// One limit of a transaction type or a card: its current value and the range it may be set
    /// within.
    /// </summary>
    public class LimitDetail
    {
        public Money Current { get; private set; }

        public Money Minimum { get; private set; }

        public Money Maximum { get; private set; }

        public TransactionLimitIdentifier TransactionLimitIdentifier { get; private set; }

        /// <summary>
        /// The gateway id is matched to the identifier's Description; an unknown or missing id gives
        /// None.
        /// </summary>
        public void PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.LimitDetail response)
        {
            Current = GatewayDataConversionsToModel.Money("limit.current", response.Current);
            Minimum = GatewayDataConversionsToModel.Money("limit.min", response.Min);
            Maximum = GatewayDataConversionsToModel.Money("limit.max", response.Max);
            TransactionLimitIdentifier = response.Id.GetValueFromDescription(TransactionLimitIdentifier.None);
        }
    }
}
