/*
 * Models a credit card account that is first filled from the long-form account list and then
 * enriched on demand through gateway calls. Each async method resolves the IAccount service from
 * the shared dependency container and sends a request keyed by this object's Number or CardNumber.
 * PopulateFromResponse must therefore run first: it is the only place CardNumber is set, and
 * GetDetail needs Number. GetDetail fills balances, limits, dates, the card list and reward
 * points; the statement methods each replace their statement object; the limit-increase methods
 * only send a decision and refresh nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.CreditCard;
using RewardPoints = LorvoVio.Model.CreditCard.RewardPoints;

using LorvoVio.Model.Internals;

namespace LorvoVio.Model
{
    public class AccountCreditCard : AccountDetail
    {
        public string CardNumber { get; private set; }
        public string MaskedCardNumber { get; private set; }
        public DateTime? PaymentDueDate { get; private set; }
        public DateTime? Expiry { get; private set; }
        public Money AvailableCreditLimit { get; private set; }
        public Money CreditLimit { get; private set; }
        public Money CurrentBalance { get; private set; }
        public Money CashLimit { get; private set; }
        public Money AvailableCashLimit { get; private set; }
        public Money AmountOverDue { get; private set; }
        public Money MinimumDueAmount { get; private set; }

        /// <summary>
        /// The credit limit the bank offers the card, up to which it may be raised; null when the
        /// detail has no offer.
        /// </summary>
        public Money LimitIncreaseAmount { get; private set; }

        /// <summary>
        /// Holds the primary card followed by supplementary and replacement cards, as built by
        /// GetDetail.
        /// </summary>
        public List<CreditCard.CreditCard> CreditCardDetails { get; private set; }
        public CreditCardPrimary CreditCardPrimary { get; private set; }
        public CreditCardReplacement CreditCardReplacement { get; private set; }
        public CreditCardSupplementary CreditCardSupplementary { get; private set; }
        public RewardPoints RewardPoints { get; private set; }
        public CreditCardBllledStatement CreditCardBllledStatement { get; private set; }

        public CreditCardUnbilledStatement CreditCardUnbilledStatement { get; private set; }

        public AccountCreditCard()
        {
            // The list starts empty so callers can enumerate card details before GetDetail has
            // run.
            this.CreditCardDetails = new List<CreditCard.CreditCard>();
        }


        public override void PopulateFromResponse(AccountLongForm account)
        {
            AccountLongFormCCD creditCardLongForm = account as AccountLongFormCCD;

            // The base call fills Number, Description, currency and balance first; the lines after
            // it then overwrite MaskedNumber with the masked card number.
            base.PopulateFromResponse(account);
           
            this.MaskedNumber = creditCardLongForm.MkdCrdNo;
            this.CardNumber = creditCardLongForm.CrdNo;
            this.MaskedCardNumber = creditCardLongForm.MkdCrdNo;
            this.AvailableCreditLimit = GatewayDataConversionsToModel.Money("custActs.avlCrLmt", creditCardLongForm.AvlCrLmt);
        }

        public override async Task GetDetail()
        {
            var detailRequest = new AccountNumberRequest{ ActNo = this.Number};

            var response = await StateGatewayClient.DependencyContainer
                .Resolve<IAccount>().CreditCardDetail(detailRequest);
            // Calling through base skips this class's override, so the detail response refreshes
            // the shared account fields without touching CardNumber or MaskedCardNumber.
            base.PopulateFromResponse(response.Content.ActDetls);

            this.PaymentDueDate = GatewayDataConversionsToModel.DateTime("result.Content.ActDetls.pmtDueDt", response.Content.ActDetls.PmtDueDt, format: "dd/MM/yyyy");
            // Expiry comes from PriCrdDetls and stays null when the response has no primary card
            // details.
            this.Expiry = response.Content.PriCrdDetls != null ? GatewayDataConversionsToModel.DateTime("result.Content.priCrdDetls.Expiry", response.Content.PriCrdDetls.Expiry, format: "dd/MM/yyyy") : (DateTime?)null;
            // These amounts, re-read from ActDetls, overwrite the available credit limit set by
            // PopulateFromResponse and add the other limits and balances.
            this.AvailableCreditLimit = GatewayDataConversionsToModel.Money("result.Content.ActDetls.custActs.avlCrLmt", response.Content.ActDetls.AvlCrLmt);
            this.CreditLimit = GatewayDataConversionsToModel.Money("result.Content.ActDetls.custActs.crLmt", response.Content.ActDetls.CrLmt);
            this.CurrentBalance = GatewayDataConversionsToModel.Money("result.Content.ActDetls.custActs.curBal", response.Content.ActDetls.CurBal);
            this.CashLimit = GatewayDataConversionsToModel.Money("result.Content.ActDetls.custActs.cshLmt", response.Content.ActDetls.CshLmt);
            this.AvailableCashLimit = GatewayDataConversionsToModel.Money("result.Content.ActDetls.custActs.avlCshLmt", response.Content.ActDetls.AvlCshLmt);
            this.AmountOverDue = GatewayDataConversionsToModel.Money("result.Content.ActDetls.custActs.amtOvrDue", response.Content.ActDetls.AmtOvrDue);
            this.MinimumDueAmount = GatewayDataConversionsToModel.Money("result.Content.ActDetls.custActs.minDueAmt", response.Content.ActDetls.MinDueAmt);
            // Null-conditional access makes the amount null both when the response has no
            // limit-increase details and when they carry no amount; DeclineCreditLimitIncrease
            // later sends this value back.
            this.LimitIncreaseAmount = response.Content.LimitIncreaseDetls?.LimitIncreaseAmt == null ? null
                : GatewayDataConversionsToModel.Money("result.Content.limitInc.amt", response.Content.LimitIncreaseDetls.LimitIncreaseAmt);

            // The card list is rebuilt on every call so repeated GetDetail calls do not duplicate
            // cards; the primary card, when present, is added first.
            this.CreditCardDetails = new List<CreditCard.CreditCard>();

            if (response.Content.PriCrdDetls != null)
            {
                var primary = new CreditCardPrimary();
                primary.PopulateFromResponse(response.Content.PriCrdDetls);
                this.CreditCardPrimary = primary;
                this.CreditCardDetails.Add(primary);
            }

            // Supplementary and replacement cards both go through AddCreditCardsToList and land
            // after the primary, in response order.
            if (!response.Content.SuplCrdDetls.IsNullOrEmpty())
            {
                AddCreditCardsToList(response.Content.SuplCrdDetls);
            }

            if (!response.Content.ReplCrdDetls.IsNullOrEmpty())
            {
                AddCreditCardsToList(response.Content.ReplCrdDetls);
            }

            // Reward points are replaced only when the response includes them; otherwise the
            // earlier value stays.
            if (response.Content.RewradPts != null){
                var rewardPoints = new RewardPoints();
                rewardPoints.PopulateFromResponse(response.Content.RewradPts);
                this.RewardPoints = rewardPoints;
            }
        }

        public async Task GetBilledStatements(DateTime? date = null)
        {
            string dtStr = null;

            if (date != null)
            {
                // The optional date is sent as day/month/year text with two-digit day and month;
                // with no date BilDt stays null.
                dtStr = GatewayDataConversionsFromModel.ToDateTimeWithFormat(date.Value, "dd/MM/yyyy");
            }
            var billedStatementsRequest = new CreditCardBilledStatementsRequest { ActNo = this.Number, CrdNo = this.CardNumber, BilDt = dtStr };
            var response = await StateGatewayClient.DependencyContainer
                .Resolve<IAccount>().CreditCardBilledStatements(billedStatementsRequest);

            // Each call replaces the previous billed statement with a new object filled from this
            // response.
            CreditCardBllledStatement = new CreditCardBllledStatement();
            CreditCardBllledStatement.PopulateFromResponse(response.Content);
        }

        public async Task GetUnbilledStatements()
        {
            CreditCardUnbilledStatementsRequest unbilledStatementsRequest = new CreditCardUnbilledStatementsRequest { ActNo = this.Number, CrdNo = this.CardNumber };
            var response = await StateGatewayClient.DependencyContainer
               .Resolve<IAccount>().CreditCardUnilledStatements(unbilledStatementsRequest);

            // As with billed statements, the previous unbilled statement object is replaced on
            // each call.
            CreditCardUnbilledStatement = new CreditCardUnbilledStatement();
            CreditCardUnbilledStatement.PopulateFromResponse(response.Content);
        }

        /// <summary>
        /// Accepts the offer with the new limit asked for (the gateway may first ask for a one-time
        /// password); the new limit shows after the next GetDetail.
        /// </summary>
        public async Task CreditLimitIncrease(Money newCreditLimit)
        {
            // IsInterested "Y" marks acceptance, and Amt is the requested limit converted to the
            // request format by FromMoney.
            var request = new CreditLimitIncreaseRequest { CrdNo = this.CardNumber, Amt = newCreditLimit.FromMoney(), IsInterested = "Y" };
            await StateGatewayClient.DependencyContainer
                .Resolve<IAccount>().CreditLimitIncrease(request);
        }

        /// <summary>
        /// Turns the offer down; the gateway then no longer offers it.
        /// </summary>
        public async Task DeclineCreditLimitIncrease()
        {
            // Sends IsInterested "N" with the offered amount read by the last GetDetail, or a null
            // Amt when no offer was read.
            var request = new CreditLimitIncreaseRequest { CrdNo = this.CardNumber, Amt = LimitIncreaseAmount?.FromMoney(), IsInterested = "N" };
            await StateGatewayClient.DependencyContainer
                .Resolve<IAccount>().DeclineCreditLimitIncrease(request);
        }

        /// <summary>
        /// Every entry becomes a CreditCardSupplementary appended to CreditCardDetails, so
        /// replacement cards are stored with the same type as supplementary ones.
        /// </summary>
        private void AddCreditCardsToList(CreditCardDetails[] creditCards)
        {
            foreach(var creditCard in creditCards)
            {
                var creditCardSupplementary = new CreditCardSupplementary();
                creditCardSupplementary.PopulateFromResponse(creditCard);
                this.CreditCardDetails.Add(creditCardSupplementary);
            }
        }
    }
}
