using System;
using System.Collections.Generic;
using System.Linq;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;
using LorvoVio.Model.BillerPresentment;
using LorvoVio.Model.Extensions;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model
{
    /// <summary>
    /// A biller that presents a bill or data bundles: once its references are entered, the biller
    /// is asked what is due (QueryBillerForPaymentDetails), and the answer is kept here.
    /// </summary>
    public class PayeePresentment : Payee
    {
        public bool IsDataBundleBiller { get; private set; }

        /// <summary>
        /// Null until the biller reports a status.
        /// </summary>
        public PayeePresentmentInvoiceStatus? InvoiceStatus { get; private set; }

        public DateTime? DueDate { get; private set; }

        public Money Balance { get; private set; }

        public Money OutstandingBalance { get; private set; }

        /// <summary>
        /// The name the biller holds for the account, under the biller's own label.
        /// </summary>
        public LabeledValue AccountHolderName { get; private set; }

        public string Narration { get; private set; }

        public DataBundle DataBundle { get; private set; } = new DataBundle();

        /// <summary>
        /// Further reference fields the biller asks for once the bill is known, possibly with
        /// values filled in; never null.
        /// </summary>
        public IEnumerable<PayeeReference> PresentmentReferences { get; private set; } = new List<PayeeReference>();

        public override void PopulateFromResponse(Biller biller)
        {
            base.PopulateFromResponse(biller);
            IsDataBundleBiller = biller.BundleFlg;
        }

        public override void PopulateFromResponse(PayDetails paymentDetails)
        {
            base.PopulateFromResponse(paymentDetails);
            IsDataBundleBiller = paymentDetails.Bundle != null;
            DataBundle = DataBundleFromResponse(paymentDetails.Bundle);
        }

        /// <summary>
        /// Replaces every presented value with the biller's answer; values it leaves out become
        /// null.
        /// </summary>
        public void PopulateFromResponse(QueryBillerForPaymentDetailsResponse response)
        {
            DueDate = GatewayDataConversionsToModel.DateTime("billDueDt", response.BillDueDt, format: "dd/MM/yyyy");
            Narration = response.Narration;
            Balance = response.Balance != null ? GatewayDataConversionsToModel.Money("balance", response.Balance) : null;
            OutstandingBalance = response.OutBalAmt != null ? GatewayDataConversionsToModel.Money("outBalAmt", response.OutBalAmt) : null;
            AccountHolderName = response.Name != null ? new LabeledValue { Label = response.Name.ID, Value = response.Name.Name } : null;
            InvoiceStatus = response.InvoiceStatus != null
                ? response.InvoiceStatus.GetValueFromDescription(PayeePresentmentInvoiceStatus.None)
                : (PayeePresentmentInvoiceStatus?)null;
            DataBundle = DataBundleFromResponse(response.Bundle);
            PresentmentReferences = PayeeReference.ListFromResponse(response.RefLst);
        }

        private static DataBundle DataBundleFromResponse(List<BundlePackage> bundles)
        {
            var dataBundle = new DataBundle();

            foreach (var bundle in bundles ?? new List<BundlePackage>())
            {
                var packages = (bundle.Packag ?? new List<BundlePackageItem>()).Select(item => new MobileDataPackage
                {
                    PackageName = item.PackageName,
                    PackageID = item.PackageID,
                    Amt = GatewayDataConversionsToModel.Money("bundle.packag.amt", item.Amt)
                }).ToList();
                dataBundle.Items.Add(new MobileDataBundle { BundleName = bundle.BundleName, BundleID = bundle.BundleID }, packages);
            }

            return dataBundle;
        }
    }
}
