/*
 * Maps a gateway credit card details record onto the card model. It copies the identifying fields,
 * translates the card type code and status, and turns each account activity entry into an
 * AccountActivityCreditCard.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;
using LorvoVio.Model.Internals;
using System.Collections.Generic;

namespace LorvoVio.Model.CreditCard
{
    /// <summary>
    /// Defines a credit card account object
    /// </summary>
    public class CreditCard : BankCard
    {
        public CardType Type { get; private set; }

        public List<AccountActivityCreditCard> AccountActivity { get; private set; }

        /// <summary>
        /// The list is created here so that PopulateFromResponse can append to it. Entries from
        /// repeated calls accumulate rather than replace earlier ones.
        /// </summary>
        public CreditCard()
        {
            AccountActivity = new List<AccountActivityCreditCard>();
        }

        /// <summary>
        /// Populates from the response.
        /// </summary>
        /// <param name="creditCardDetails">The credit card details.</param>
        public void PopulateFromResponse(CreditCardDetails creditCardDetails)
        {
            Number = creditCardDetails.CrdNo;
            HolderName = creditCardDetails.CrdHlds;
            MaskedCardNumber = creditCardDetails.MkdCrdNo;
            // An unrecognised type code makes GetCardType return null, so reading Value throws
            // InvalidOperationException and stops population partway through.
            Type = GetCardType(creditCardDetails.CrdTyp).Value;
            ExpiryDate = creditCardDetails.Expiry;
            LocalizedStatus = creditCardDetails.StatusNm;
            Status = GatewayDataConversionsToModel.CreditCardStatus(creditCardDetails.StatusCd);

            // A null activity list leaves AccountActivity empty instead of failing.
            if (creditCardDetails.ActActvLst != null)
            {
                foreach (var item in creditCardDetails.ActActvLst)
                {
                    var activityTransaction = new AccountActivityCreditCard();
                    activityTransaction.PopulateFromResponse(item);
                    AccountActivity.Add(activityTransaction);
                }
            }
        }

        /// <summary>
        /// Maps "PRI", "SUP" and "REP" to Primary, Secondary and Replacement. Matching is exact and
        /// case-sensitive, and anything else gives null.
        /// </summary>
        private static CardType? GetCardType(string CrdTyp)
        {
            switch (CrdTyp)
            {
                case "PRI":
                    return CardType.Primary;

                case "SUP":
                    return CardType.Secondary;

                case "REP":
                    return CardType.Replacement;

                default:
                    return null;
            }
        }
    }
}
