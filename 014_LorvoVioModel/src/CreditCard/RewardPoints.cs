using LorvoVio.Model.Internals;

namespace LorvoVio.Model.CreditCard
{
    /// <summary>
    /// Reward point balances for a card; each value is null when the gateway string cannot be
    /// converted.
    /// </summary>
    public class RewardPoints
    {
        public double? PreviousBalance { get; private set; }


        public double? PointsRedeemed { get; private set; }


        public double? PointsEarned { get; private set; }


        public double? CurrentBalance { get; private set; }


        public void PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account.RewardPoints rewardPoints)
        {
            // The gateway sends these as strings; the converted value is stored as a
            // nullable double, so the properties keep a null result instead of forcing zero.
            PreviousBalance = GatewayDataConversionsToModel.ConvertStringToDouble(rewardPoints.PrevBal);
            PointsRedeemed = GatewayDataConversionsToModel.ConvertStringToDouble(rewardPoints.PtsRede);
            PointsEarned = GatewayDataConversionsToModel.ConvertStringToDouble(rewardPoints.PtsEarn);
            // CurrentBalance comes from the gateway's new balance field and is not computed from
            // the other three values.
            CurrentBalance = GatewayDataConversionsToModel.ConvertStringToDouble(rewardPoints.NewBal);
        }
    }
}
