/*
 * Models a transactional account on top of AccountDetail. It adds balances, a NIB, a branch code
 * and a list of account activities, all loaded from the gateway's IAccount service. GetDetail
 * fills the balances and replaces the activity list from a single detail call. Search replaces
 * only the activity list, using filters translated into the gateway's string codes. GetDebitCards
 * does not touch this state and returns a fresh list of DebitCard models. Every gateway call
 * resolves IAccount from StateGatewayClient.DependencyContainer and keys the request on the
 * inherited Number.
 */
using System;
using System.Collections.Generic;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard;
using LorvoVio.Model.DebitCard;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model
{
    public class AccountTransactional : AccountDetail
    {
        /// <summary>
        /// Starts empty, and each GetDetail or Search call assigns a new list, so a reference taken
        /// earlier keeps showing the previous results.
        /// </summary>
        public List<AccountActivity> AccountActivityList { get; private set; }
        /// <summary>
        /// CurrentBalance, AmountOnHold and NIB stay null until GetDetail has run; no other method
        /// here sets them.
        /// </summary>
        public Money CurrentBalance { get; private set; }
        public Money AmountOnHold { get; private set; }
        public string NIB { get; private set; }
        /// <summary>
        /// Set only by the PopulateFromResponse override, and only for AccountLongFormCASA input;
        /// GetDetail calls the base version and leaves it unchanged.
        /// </summary>
        public string BranchCode { get; private set; }

        public AccountTransactional()
        {
            AccountActivityList = new List<AccountActivity>();
        }

        /// <summary>
        /// Runs the base population first, then adds the branch code when the response is the
        /// AccountLongFormCASA subtype; any other subtype leaves BranchCode as it was.
        /// </summary>
        public override void PopulateFromResponse(AccountLongForm account)
        {
            base.PopulateFromResponse(account);
            AccountLongFormCASA accountLongFormCASA = account as AccountLongFormCASA;
            if (accountLongFormCASA != null)
            {
                this.BranchCode = accountLongFormCASA.BrnCde;
            }
        }

        public override async Task GetDetail()
        {
            var response = await StateGatewayClient.DependencyContainer.Resolve<IAccount>().CASADetail(new AccountNumberRequest { ActNo = Number });
            // Calls the base implementation directly rather than the override, so BranchCode is
            // not updated by GetDetail.
            base.PopulateFromResponse(response.Content.ActDetls);

            NIB = response.Content.ActDetls.Nib;
            // The gateway field path is passed alongside each raw value to the money conversion.
            CurrentBalance = GatewayDataConversionsToModel.Money("ActDetls.curBal", response.Content.ActDetls.CurBal);
            AmountOnHold = GatewayDataConversionsToModel.Money("ActDetls.amtOnHld", response.Content.ActDetls.AmtOnHld);

            AccountActivityList = new List<AccountActivity>();
            // Content is cast to CASAActivityListResponse to reach ActActvLst; if the content is
            // of another type the cast throws InvalidCastException and the new list stays empty.
            foreach (var accountActivityResponse in ((CASAActivityListResponse)response.Content).ActActvLst)
            {
                AccountActivity accountActivity = new AccountActivity();
                accountActivity.PopulateFromResponse(accountActivityResponse);
                AccountActivityList.Add(accountActivity);
            }
        }

        /// <summary>
        /// Sends the filters to the gateway search and replaces AccountActivityList with the
        /// results; balances and detail fields are left as they are. The amount bounds are passed
        /// through unchanged as strings.
        /// </summary>
        public async Task Search(TransactionFilterType transactionType, DateTime? fromDate, DateTime? toDate, string fromAmount, string toAmount, DateRangeFilterType dateRangeType)
        {
            var transactionFilterType = string.Empty;
            // Inward maps to "CR", Outward to "DR", and any other value to "ALL".
            switch (transactionType)
            {
                case TransactionFilterType.Inward:
                    transactionFilterType = "CR";
                    break;
                case TransactionFilterType.Outward:
                    transactionFilterType = "DR";
                    break;
                default:
                    transactionFilterType = "ALL";
                    break;
            }

            var days = string.Empty;
            // Custom and any unlisted value both send "currentperiod"; the fixed ranges send their
            // day count as text, so SixtyDays sends "60".
            switch (dateRangeType)
            {
                case DateRangeFilterType.Custom:
                    days = "currentperiod";
                    break;
                case DateRangeFilterType.ThirtyDays:
                    days = "30";
                    break;
                case DateRangeFilterType.SixtyDays:
                    days = "60";
                    break;
                case DateRangeFilterType.NinetyDays:
                    days = "90";
                    break;
                default:
                    days = "currentperiod";
                    break;
            }

            // Each date present is formatted with the pattern MM-dd-yyyy, so 5 March 2024 would be
            // sent as "03-05-2024"; a missing date is sent as null.
            GatewayClientResponse<CASAActivityListResponse> response = await StateGatewayClient.DependencyContainer.Resolve<IAccount>().CASASearch(new CASATransactionSearchRequest
            {
                ActNo = Number,
                TxnTyp = transactionFilterType,
                FrmAmt = fromAmount,
                ToAmt = toAmount,
                FrmDt = fromDate.HasValue ? GatewayDataConversionsFromModel.ToDateTimeWithFormat(fromDate.Value, "MM-dd-yyyy") : null,
                ToDt = toDate.HasValue ? GatewayDataConversionsFromModel.ToDateTimeWithFormat(toDate.Value, "MM-dd-yyyy") : null,
                Days = days
            });

            AccountActivityList = new List<AccountActivity>();
            foreach (var accountActivityResponse in response.Content.ActActvLst)
            {
                AccountActivity accountActivity = new AccountActivity();
                accountActivity.PopulateFromResponse(accountActivityResponse);
                AccountActivityList.Add(accountActivity);
            }
        }

        /// <summary>
        /// When the flag is true, AccNoCorrelated = "Y" is added to the request; when it is false,
        /// that field is left unset.
        /// </summary>
        public async Task<List<DebitCard.DebitCard>> GetDebitCards(bool isFromAccountSummary = false)
        {
            var request = new DebitCardDetailRequest { ActNo = Number };
            if (isFromAccountSummary)
            {
                request.AccNoCorrelated = "Y";
            }
            var response = await StateGatewayClient.DependencyContainer.Resolve<IAccount>().DebitCardList(request);
            return PopulateDebitCardDetailFromResponse(response.Content.Cards);
        }

        private List<DebitCard.DebitCard> PopulateDebitCardDetailFromResponse(DebitCardDetails[] debitCardsDetails)
        {
            var listDebitCards = new List<DebitCard.DebitCard>();
            // Returns an empty list rather than null when the gateway sends no cards; each card is
            // converted by its own PopulateFromResponse.
            if (!debitCardsDetails.IsNullOrEmpty())
            {
                foreach (var debitCardResponse in debitCardsDetails)
                {
                    var debitCard = new DebitCard.DebitCard();
                    debitCard.PopulateFromResponse(debitCardResponse);

                    listDebitCards.Add(debitCard);
                }
            }
            return listDebitCards;
        }
    }
}
