/*
 * Copies gateway account data into one account model from three response shapes: the long account
 * form, the short list form and a credit card offer. Each overload is virtual so subclasses can
 * add their own fields and call back into these, and each passes a response field label alongside
 * every value it converts. Setters are private apart from MaskedNumber, which is protected so the
 * credit card subclass can overwrite it with the masked card number.
 */
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;

using LorvoVio.Model.Internals;

namespace LorvoVio.Model
{
    public class Account
    {
        public string Number { get; private set; }
        public string MaskedNumber { get; protected set; }
        public string Description { get; private set; }
        public CurrencyCode CurrencyCode { get; private set; }
        public Money AvailableBalance { get; private set; }

        public virtual void PopulateFromResponse(AccountLongForm account)
        {
            this.Number = account.ActNo;
            this.MaskedNumber = account.MkdActNo;
            this.Description = account.Desc;
            this.CurrencyCode = GatewayDataConversionsToModel.CurrencyCode("custActs.curr", account.Curr);

            // AvailableBalance is assigned only when the long form yields a balance; otherwise it
            // keeps its earlier value, null on a new object.
            var avaiableBalance = account.GetAvailableBalance();
            if (avaiableBalance != null)
                this.AvailableBalance = GatewayDataConversionsToModel.Money("frmAct.avblBal", avaiableBalance);
        }

        public virtual void PopulateFromResponse(AccountShortForm account)
        {
            this.Description = account.PrdTyp;
            this.CurrencyCode = GatewayDataConversionsToModel.CurrencyCode("frActLst.curr", account.Curr);

            // Only the two short-form subtypes set Number, MaskedNumber and AvailableBalance; any
            // other short form leaves them untouched.
            if (account is AccountShortFormTransactional accountTransactional)
            {
                this.Number = accountTransactional.ActNo;
                this.MaskedNumber = accountTransactional.MkdActNo;
                this.AvailableBalance = GatewayDataConversionsToModel.Money("frActLst.avlbBal", accountTransactional.AvlbBal);
            }
            else if (account is AccountShortFormCreditCard accountCreditCard)
            {
                // A null or empty card number falls back to the account number, and the balance
                // shown for a card is its available credit limit.
                this.Number = string.IsNullOrEmpty(accountCreditCard.CrdNo) ? accountCreditCard.ActNo : accountCreditCard.CrdNo;
                this.MaskedNumber = accountCreditCard.MkdCrdNo;
                this.AvailableBalance = GatewayDataConversionsToModel.Money("frActLst.AvlCrLmt", accountCreditCard.AvlCrLmt);
            }
        }

        public virtual void PopulateFromResponse(CreditCardApplicationOffer accountCreditCardOffer)
        {
            this.Description = accountCreditCardOffer.PrdNm;
            // The offer's limit serves as both the currency source and the balance; a missing
            // OfferLimit passes a null currency to the converter.
            this.CurrencyCode = GatewayDataConversionsToModel.CurrencyCode("offerLimit.curr", accountCreditCardOffer.OfferLimit?.Curr);
            this.AvailableBalance = GatewayDataConversionsToModel.Money("offerLimit", accountCreditCardOffer.OfferLimit);
        }
    }
}
