using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard;

namespace LorvoVio.Model.DebitCard
{
    public class DebitCard : BankCard
    {
        /// <summary>
        /// Gets the unique identifier of the debit card that is received from gateway
        /// to identify user personal debit cards
        /// </summary>
        public string Identifier { get; private set; }

        /// <summary>
        /// Gets the frozen reason code of the debit card.
        /// </summary>
        public int? FrozenReasonCode { get; private set; }

        /// <summary>
        /// Freezes status of the debit card.
        /// </summary>
        /// <returns></returns>
        public DebitCardActionFreeze Freeze()
        {
            return new DebitCardActionFreeze(this.Identifier);
        }

        /// <summary>
        /// Stops and sets status of the debit card.
        /// </summary>
        /// <returns></returns>
        public DebitCardActionStopReplace StopReplace()
        {
            return new DebitCardActionStopReplace(this.Identifier);
        }

        /// <summary>
        /// Activates status of the debit card.
        /// </summary>
        /// <returns></returns>
        public DebitCardActionActivate Activate()
        {
            return new DebitCardActionActivate(this.Identifier);
        }

        /// <summary>
        /// Resets pin for the selected debit card.
        /// </summary>
        /// <returns></returns>
        public DebitCardActionResetPin ResetPin()
        {
            return new DebitCardActionResetPin(this.Identifier);
        }

        /// <summary>
        /// Manages Limits functionality for the selected debit card.
        /// </summary>
        public DebitCardActionLimits ManageLimits()
        {
            // Each action gets only the card identifier, so PopulateFromResponse must run first,
            // otherwise Identifier is null.
            return new DebitCardActionLimits(this.Identifier);
        }

        /// <summary>
        /// Populate debit card details from DebitCardDetails within gateway
        /// </summary>
        /// <param name="cardDetails"></param>
        public void PopulateFromResponse(DebitCardDetails cardDetails)
        {
            this.MaskedCardNumber = cardDetails.Number;
            this.HolderName = cardDetails.Name;
            this.LocalizedStatus = cardDetails.StatusNm;
            this.ExpiryDate = cardDetails.Expiry;
            this.Number = cardDetails.ActNo;
            this.Identifier = cardDetails.Id;
            this.Status = Internals.GatewayDataConversionsToModel.DebitCardStatus(cardDetails.StatusCd);
            // A missing or non-numeric reason leaves any earlier FrozenReasonCode in place.
            if(int.TryParse(cardDetails.ReasonCde, out var reason))
                this.FrozenReasonCode = reason;
        }

        /// <summary>
        /// Only reason codes 6 and 7 count as fraud. A null code gives false.
        /// </summary>
        public bool IsFraudReason()
        {
            return
                this.FrozenReasonCode == 6 ||
                this.FrozenReasonCode == 7;
        }
    }
}
