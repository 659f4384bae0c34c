using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;
using LorvoVio.Model.Internals;
using System.Collections.Generic;
using System.Linq;

namespace LorvoVio.Model.CreditCardApplication
{
    /// <summary>
    /// Class represents the information of the setup for credit card application.
    /// </summary>
    public class CreditCardApplicationSetupDetail
    {
        /// <summary>
        /// This maps the initiate response. The debit date and branch lists are used for the
        /// payment and delivery steps.
        /// </summary>
        internal void PopulateFromResponse(CreditCardApplicationInitiateResponse response)
        {
            CreditCardHolderName = response.CrdHldNm;
            // The offer limit also serves as the maximum amount, so the two always match.
            OfferLimit = GatewayDataConversionsToModel.Money("OfferLimit", response.OfferLimit);
            // The labels "Amt" and "OfferLimit" only name the field for the Money conversion.
            MinimumAmount = GatewayDataConversionsToModel.Money("Amt", response.MinAmt);
            MaximumAmount = GatewayDataConversionsToModel.Money("Amt", response.OfferLimit);
            // The destination accounts are built from PayLst using the shared portfolio mapper.
            DestinationAccounts = AccountPortolio.ListFromResponse("PayLst", response.PayLst);
            // Select runs directly on DebitDtDtls, so a null list throws here before
            // ToListNullSafe is reached.
            CreditCardDebitDates = response.DebitDtDtls.Select(item =>
            {
                var dateDetail = new CreditCardDebitDateDetail();
                dateDetail.PopulateFromResponse(item);
                return dateDetail;
            }).ToListNullSafe();
            // The branch list is treated the same way, and every branch key must parse as an int.
            CreditCardBranches = response.CrdBranchDtls.Select(item =>
            {
                var branchDetail = new CreditCardBranchDetail();
                branchDetail.PopulateFromResponse(item);
                return branchDetail;
            }).ToListNullSafe();
            CreditProtectionAmount = GatewayDataConversionsToModel.Money("CrdProtnAmt", response.CrdProtnAmt);
            HeaderLabel = response.HdrLbl;
            DescriptionDetails = response.DescDtls;
            TravelCoverageDetails = response.TrCvrDtls;
            CreditSkimmingCoverageDetail = response.CrSkimCvr;
            LossAtAtmCoverageDetail = response.LsATMCvr;
            PurchaseProtectionCoverageDetail = response.PurProtnCvr;
            PersonalAccidentCoverageDetail = response.PerAccidtCvr;
            HomeContentsDetail = response.HmContsCvr;
            CreditCardShield = response.CrdShld;
            // A null rate becomes 0, and the review step copies this value on.
            InterestRate = System.Convert.ToDouble(response.IntRate, System.Globalization.CultureInfo.InvariantCulture);
            DisplayMessage = response.DispMsg;
            CreditCardTermsAndCondition = response.CcTnC;
        }

        /// <summary>
        /// Gets the credit card holder name.
        /// </summary>
        public string CreditCardHolderName { get; private set; }

        /// <summary>
        /// Gets the minimum amount.
        /// </summary>
        public Money MinimumAmount { get; private set; }

        /// <summary>
        /// Gets the maximum amount.
        /// </summary>
        public Money MaximumAmount { get; private set; }

        /// <summary>
        /// Gets the offer limit amount.
        /// </summary>
        public Money OfferLimit { get; private set; }

        /// <summary>
        /// Gets the destination accounts.
        /// </summary>
        public IReadOnlyList<Account> DestinationAccounts { get; private set; }

        /// <summary>
        /// Gets the credit card debit dates.
        /// </summary>
        public List<CreditCardDebitDateDetail> CreditCardDebitDates { get; private set; }

        /// <summary>
        /// Gets the credit card branches.
        /// </summary>
        public List<CreditCardBranchDetail> CreditCardBranches { get; private set; }

        /// <summary>
        /// Gets the credit protection amount.
        /// </summary>
        public Money CreditProtectionAmount { get; private set; }

        /// <summary>
        /// Gets the header label.
        /// </summary>
        public string HeaderLabel { get; private set; }

        /// <summary>
        /// Gets the description details.
        /// </summary>
        public string DescriptionDetails { get; private set; }

        /// <summary>
        /// Gets the travel coverage details.
        /// </summary>
        public string TravelCoverageDetails { get; private set; }
        /// <summary>
        /// Gets the credit skimming coverage details.
        /// </summary>
        public string CreditSkimmingCoverageDetail { get; private set; }

        /// <summary>
        /// Gets the loss Atm coverage detail.
        /// </summary>
        public string LossAtAtmCoverageDetail { get; private set; }
        /// <summary>
        /// Gets the purchase protection coverage detail.
        /// </summary>
        public string PurchaseProtectionCoverageDetail { get; private set; }

        /// <summary>
        /// Gets the personal accident coverage detail.
        /// </summary>
        public string PersonalAccidentCoverageDetail { get; private set; }

        /// <summary>
        /// Gets the home contents detail.
        /// </summary>
        public string HomeContentsDetail { get; private set; }

        /// <summary>
        /// Gets the credit card shield.
        /// </summary>
        public string CreditCardShield { get; private set; }
        /// <summary>
        /// Gets the interest rate.
        /// </summary>
        public double InterestRate { get; private set; }

        /// <summary>
        /// Gets the display message.
        /// </summary>
        public string DisplayMessage { get; private set; }

        /// <summary>
        /// Gets the credit card terms and condition.
        /// </summary>
        public string CreditCardTermsAndCondition { get; private set; }
    }
}
