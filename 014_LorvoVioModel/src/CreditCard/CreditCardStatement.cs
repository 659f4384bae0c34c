/*
 * Base for credit card statement models that turn a gateway statement response into a list of
 * activity items, in the response's order.
 */
using System.Collections.Generic;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;

namespace LorvoVio.Model.CreditCard
{
    public abstract class CreditCardStatement
    {
        public List<AccountActivityCreditCard> AccountActivity { get; private set; }


        /// <summary>
        /// Initialize attributes from gateway response
        /// </summary>
        public virtual void PopulateFromResponse(CreditCardStatementsResponse creditCardDetails)
        {
            // The list is replaced on every call and stays empty when the response has no card
            // details or no activity list; before any call it is null.
            AccountActivity = new List<AccountActivityCreditCard>();

            if (creditCardDetails.CrdDetls?.ActActvLst != null)
            {
                foreach (ActivityItemCreditCard item in creditCardDetails.CrdDetls.ActActvLst)
                {
                    var accountActivity = new AccountActivityCreditCard();
                    accountActivity.PopulateFromResponse(item);
                    AccountActivity.Add(accountActivity);
                }
            }
        }
    }
}
