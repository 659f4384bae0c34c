/*
 * Models a credit card offer and drives the credit card application flow through the
 * ICreditCardApplication gateway service. ListFromResponse builds offers from gateway records,
 * filling submission status, reference number, product and limit. GetDetail and GetProductDetail
 * load product details for the current ProductName and ProductCode. Initiate loads setup data, and
 * Execute submits a review detail and stores the returned reference number and message. ViewDetail
 * loads review detail by ApplicationReferenceNumber, so it relies on a reference set earlier by
 * PopulateFromResponse or a successful Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Model.Internals;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.CreditCardApplication;
using Obsato.DotNetStandard.DataTypes;
using CreditCardProduct = LorvoVio.Model.CreditCardApplication.CreditCardProduct;

namespace LorvoVio.Model
{
    /// <summary>
    /// Builds on AccountDetail; the PopulateFromResponse override runs the base mapping first.
    /// </summary>
    public class CreditCardOffer : AccountDetail
    {
        public bool IsOfferSubmitted { get; private set; }

        public string ProductName { get; private set; }

        public string ProductCode { get; private set; }

        public string ProductImageUrl { get; private set; }

        public Money OfferLimit { get; private set; }

        public string ApplicationReferenceNumber { get; private set; }

        public string TransactionMessage { get; private set;  }

        public ProductTopupRequestType CreditCardApplicationFlow { get; set; }

        public CreditCardApplicationDetail CreditCardApplicationDetail { get; private set; }

        public List<CreditCardProduct> CreditCardProducts { get; private set; }

        public CreditCardApplicationReviewDetail CreditCardApplicationReviewDetail { get; private set; }

        public CreditCardApplicationSetupDetail CreditCardApplicationSetupDetail { get; private set; }

        /// <summary>
        /// Created up front so the review detail is non-null before ViewDetail ever succeeds.
        /// </summary>
        public CreditCardOffer()
        {
            CreditCardApplicationReviewDetail = new CreditCardApplicationReviewDetail();
        }
        /// <summary>
        /// Returns an empty list for null or empty input; otherwise it returns one new offer per
        /// gateway record, in order.
        /// </summary>
        public static List<CreditCardOffer> ListFromResponse(CreditCardApplicationOffer[] creditCardOffersFromGateway)
        {
            List<CreditCardOffer> creditCardOffers = new List<CreditCardOffer>();

            if (creditCardOffersFromGateway.IsNullOrEmpty())
                return creditCardOffers;

            foreach (var item in creditCardOffersFromGateway)
            {
                CreditCardOffer creditCardOffer = new CreditCardOffer();
                creditCardOffer.PopulateFromResponse(item);

                creditCardOffers.Add(creditCardOffer);
            }

            return creditCardOffers;
        }
        public override void PopulateFromResponse(CreditCardApplicationOffer creditCardApplicationOffer)
        {
            base.PopulateFromResponse(creditCardApplicationOffer);
            // Only the exact string "Y" marks the offer submitted; "y", null or anything else give
            // false.
            IsOfferSubmitted = creditCardApplicationOffer.OfferSubmitted == "Y";
            ApplicationReferenceNumber = creditCardApplicationOffer.ApplnRefNo;
            // Passes no image URL, so ProductImageUrl is reset to null until GetDetail fills it.
            UpdateCurrentCreditCardDetail(creditCardApplicationOffer.PrdNm, creditCardApplicationOffer.PrdCde);
            OfferLimit = GatewayDataConversionsToModel.Money("Amt", creditCardApplicationOffer.OfferLimit);
        }

        /// <summary>
        /// Sets all three values together; leaving out imageUrl clears any earlier image.
        /// </summary>
        public void UpdateCurrentCreditCardDetail(string productName, string productCode, string imageUrl = null)
        {
            ProductName = productName;
            ProductCode = productCode;
            ProductImageUrl = imageUrl;
        }

        /// <summary>
        /// Requests detail for the current product and replaces CreditCardApplicationDetail on
        /// every call. It then reapplies the same name and code with the image URL from the new
        /// detail.
        /// </summary>
        public override async Task GetDetail()
        {
            GatewayClientResponse<CreditCardApplicationDetailResponse> response = await StateGatewayClient.DependencyContainer.Resolve<ICreditCardApplication>().CreditCardApplicationOfferDetail(new CreditCardProductInformation { PrdCde = ProductCode, PrdNm = ProductName});

            CreditCardApplicationDetail = new CreditCardApplicationDetail();
            CreditCardApplicationDetail.PopulateFromResponse(response.Content);
            UpdateCurrentCreditCardDetail(ProductName, ProductCode, CreditCardApplicationDetail.ImageUrl);
        }

        /// <summary>
        /// Switches the current product first, because GetDetail reads ProductName and ProductCode
        /// from the instance.
        /// </summary>
        public async Task GetProductDetail(string productName, string productCode)
        {
            ProductName = productName;
            ProductCode = productCode;
            await GetDetail();
        }

        /// <summary>
        /// Replaces CreditCardProducts with one mapped product per entry of CcOfferList, in gateway
        /// order.
        /// </summary>
        public async Task GetCreditCardProductList()
        {
            GatewayClientResponse<CreditCardProductListResponse> response = await StateGatewayClient.DependencyContainer.Resolve<ICreditCardApplication>().CreditCardApplicationProductList();
            
            CreditCardProducts = response.Content.CcOfferList.Select(item =>
                {
                    var creditCardProduct = new CreditCardProduct();
                    creditCardProduct.PopulateFromResponse(item);

                    return creditCardProduct;
                }
            ).ToListNullSafe();
        }

        /// <summary>
        /// Replaces the setup detail only when the gateway returns content; otherwise the earlier
        /// value, or null, remains.
        /// </summary>
        public async Task Initiate(string productCode, string productName)
        {
            var response = await StateGatewayClient.DependencyContainer.Resolve<ICreditCardApplication>().CreditCardApplicationInitiate(new CreditCardProductInformation { PrdCde = productCode, PrdNm = productName });

            if (response.Content != null)
            {
                CreditCardApplicationSetupDetail = new CreditCardApplicationSetupDetail();
                CreditCardApplicationSetupDetail.PopulateFromResponse(response.Content);
            }
        }

        public async Task Execute(CreditCardApplicationReviewDetail creditCardApplicationReviewDetail)
        {
            // Booleans are sent as "Y" or "N", so an insured card gives CrdProtnFlg "Y".
            // CcOfferFlg is always "Y", and the amount and currency are turned into strings with
            // Convert.ToString.
            var response = await StateGatewayClient.DependencyContainer.Resolve<ICreditCardApplication>().CreditCardApplicationExecute(
                new CreditCardApplicationExecuteRequest
                {
                    Amt = Convert.ToString(creditCardApplicationReviewDetail.CreditLimit.Amount),
                    Curr = Convert.ToString(creditCardApplicationReviewDetail.CreditLimit.Code),
                    CrdProtnFlg = creditCardApplicationReviewDetail.IsInsureCreditCard ? "Y": "N",
                    DebitDtVal = creditCardApplicationReviewDetail.DebitDateKey,
                    IsMrPreQ = creditCardApplicationReviewDetail.IsMoreThanPrequalified ? "Y" : "N",
                    DestAcct = creditCardApplicationReviewDetail.AccountNumber,
                    DelvOptn = GatewayDataConversionsFromModel.FromDeliveryFilterType(creditCardApplicationReviewDetail.CardDeliveryOption),
                    BnkCde = creditCardApplicationReviewDetail.BankCode,
                    BrnCde = creditCardApplicationReviewDetail.BranchCode,
                    RepayOptionFlg = creditCardApplicationReviewDetail.RepaymentOptionFlag,
                    RepayOptionVal = creditCardApplicationReviewDetail.RepaymentOptionValue,
                    FileData = creditCardApplicationReviewDetail.FileDataBase64String,
                    FileContentType = creditCardApplicationReviewDetail.FileContentType,
                    FileName = creditCardApplicationReviewDetail.FileName,
                    FileSize = creditCardApplicationReviewDetail.FileSize,
                    CcOfferFlg = "Y",
                    DomicileBrCde = creditCardApplicationReviewDetail.DomicileBranchCode
                }
            );

            // Reference number and message change only when content returns, so a later ViewDetail
            // uses the new reference only after a successful submit.
            if (response.Content != null)
            {
                ApplicationReferenceNumber = response.Content.ApplicationRefNo;
                TransactionMessage = response.Content.TxnMsg;
            }
        }

        /// <summary>
        /// Loads by the current ApplicationReferenceNumber and swaps in a new review detail only
        /// when content comes back.
        /// </summary>
        public async Task ViewDetail()
        {
            var response = await StateGatewayClient.DependencyContainer.Resolve<ICreditCardApplication>().CreditCardApplicationViewDetail(new CreditCardApplicationViewDetailRequest { ApplnRefNo = ApplicationReferenceNumber });

            if (response.Content != null)
            {
                CreditCardApplicationReviewDetail = new CreditCardApplicationReviewDetail();
                CreditCardApplicationReviewDetail.PopulateFromResponse(response.Content);
            }
        }
    }
}
