/*
 * Builds a bill-payment model from the gateway's bill-payment object. It copies the scalar fields,
 * then turns each of the three gateway lists (biller categories, billers and reference numbers)
 * into a new model list. Each element gets its own model object that fills itself from that
 * element. Every call replaces the three lists, so nothing from an earlier call is kept. With a
 * null input nothing is touched, and on a new instance the lists stay null rather than empty.
 */
using System.Collections.Generic;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement;
using BillerCategory = Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment.BillerCategory;
using ActiveBiller = Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment.Biller;

namespace LorvoVio.Model.RecipientManagement
{
    public class BillPayment
    {
        #region public Properties

        public string BillId { get; private set; }
        public List<BillerCategoryDetails> BillerCategories { get; private set; }
        public List<Payee> Billers { get; private set; }
        public string OwnMobileNo { get; private set; }
        public string BillerType { get; private set; }
        public string BillerName { get; private set; }
        public List<ReferenceNumberDetails> ReferenceNumbers { get; private set; }
        public string BeneficiaryName { get; private set; }
        public string Address { get; private set; }
        public string OwnMobNumber { get; private set; }
        #endregion

        #region private Methods
        internal void PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement.BillPayment billPaymentJsonModel)
        {
            if (billPaymentJsonModel != null)
            {
                // The lists are created only after the null check, so callers must allow for null
                // lists when the input was null. They are fresh on every non-null call, so
                // repeated calls do not add to earlier results.
                BillerCategories = new List<BillerCategoryDetails>();
                Billers = new List<Payee>();
                ReferenceNumbers = new List<ReferenceNumberDetails>();

                BillId = billPaymentJsonModel.BilId;
                // OwnMobileNo and OwnMobNumber are filled from two different gateway fields,
                // OwnMobNo and OwnMobNum, and are kept as separate values.
                OwnMobileNo = billPaymentJsonModel.OwnMobNo;
                BillerType = billPaymentJsonModel.BilTyp;
                BillerName = billPaymentJsonModel.BilNm;
                BeneficiaryName = billPaymentJsonModel.BenNm;
                Address = billPaymentJsonModel.Addr;
                OwnMobNumber = billPaymentJsonModel.OwnMobNum;

                List<BillerCategory> billCatLst = billPaymentJsonModel.BillCatLst;
                List<ActiveBiller> billLst = billPaymentJsonModel.BillLst;
                List<ReferenceNumber> refNoLst = billPaymentJsonModel.RefNoLst;

                // A null or empty gateway list leaves the matching model list empty but not null.
                if (!billCatLst.IsNullOrEmpty())
                {
                    foreach (BillerCategory category in billCatLst)
                    {
                        BillerCategoryDetails billerCategoryDetails = new BillerCategoryDetails();
                        // The label is what BillerCategoryDetails logs as the property name if
                        // this element is null. Its true/false result is ignored, so a null
                        // element still adds an entry whose Key and Label are null.
                        billerCategoryDetails.PopulateFromResponse("RecipientListResponse", category);
                        BillerCategories.Add(billerCategoryDetails);
                    }
                }

                if (!billLst.IsNullOrEmpty())
                {
                    foreach (ActiveBiller biller in billLst)
                    {
                        Payee payee = new Payee();
                        payee.PopulateFromResponse(biller);
                        Billers.Add(payee);
                    }
                }

                if (!refNoLst.IsNullOrEmpty())
                {
                    foreach (ReferenceNumber referenceNumberResponse in refNoLst)
                    {
                        ReferenceNumberDetails referenceNumberDetails = new ReferenceNumberDetails();
                        // The same label goes to ReferenceNumberDetails for its handling of this
                        // element.
                        referenceNumberDetails.PopulateFromResponse("RecipientListResponse", referenceNumberResponse);
                        ReferenceNumbers.Add(referenceNumberDetails);
                    }
                }
            }
        }
        #endregion
    }
}
