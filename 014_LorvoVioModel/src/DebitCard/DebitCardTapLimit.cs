using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.DebitCard
{
    /// <summary>
    /// This is the model version of the gateway tap limit and shares its name, which is why the
    /// parameter type is fully qualified.
    /// </summary>
    public class DebitCardTapLimit
    {
        public void PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard.DebitCardTapLimit tapLimit)
        {
            // Convert.ToInt64 turns null into 0 and throws on non-numeric text, so a missing min,
            // max or current value becomes 0.
            Current = System.Convert.ToInt64(tapLimit.Current);
            Minimum = System.Convert.ToInt64(tapLimit.Min);
            Maximum = System.Convert.ToInt64(tapLimit.Max);
            // The gateway's string Id is mapped to the TransactionLimitIdentifier enum.
            DebitCardLimitIdentifier =
                GatewayDataConversionsToModel.TransactionLimitIdentifier(tapLimit.Id);
        }

        /// <summary>
        /// The current/amount of the card
        /// </summary>
        public long Current { get; private set; }

        /// <summary>
        /// The minimum value allowed.
        /// </summary>
        public long Minimum { get; private set; }

        /// <summary>
        /// The max value allowed.
        /// </summary>
        public long Maximum { get; private set; }

        /// <summary>
        /// Gets the debit card limit identifier.
        /// </summary>
        public TransactionLimitIdentifier DebitCardLimitIdentifier { get; private set; }
    }
}
