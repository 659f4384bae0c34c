using System.Collections.Generic;
using System.Linq;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;
using LorvoVio.Model.Payment;

namespace LorvoVio.Model
{
    /// <summary>
    /// A biller that can be paid: who it is, the reference fields it asks for and the reference
    /// values entered or saved for it.
    /// </summary>
    public class Payee
    {
        public string Identifier { get; protected set; }

        public string Name { get; protected set; }

        /// <summary>
        /// The label of the biller category the payee is listed under.
        /// </summary>
        public string Category { get; set; }

        public bool IsMobileWallet { get; protected set; }

        /// <summary>
        /// The reference fields the biller asks for, in the gateway's order; never null.
        /// </summary>
        public IReadOnlyList<PayeeReference> References { get; protected set; } = new List<PayeeReference>();

        /// <summary>
        /// The values given for the references; never null after construction.
        /// </summary>
        public PayeeReferenceCollection ReferenceValues { get; set; } = new PayeeReferenceCollection();

        /// <summary>
        /// Bundle or presentment billers become PayeePresentment, so their payment details can be
        /// queried later.
        /// </summary>
        public static Payee FromResponse(Biller biller)
        {
            var payee = biller.BundleFlg || biller.PrFlg ? new PayeePresentment() : new Payee();
            payee.PopulateFromResponse(biller);
            return payee;
        }

        public virtual void PopulateFromResponse(Biller biller)
        {
            Identifier = biller.BilId;
            Name = biller.BilNam;
            IsMobileWallet = biller.BilTyp == Payment.PaymentType.MobileWallet.ToStringValue();
            References = PayeeReference.ListFromResponse(biller.RefLst);
        }

        /// <summary>
        /// A saved beneficiary's biller; its saved reference numbers become ReferenceValues,
        /// joined with ';'.
        /// </summary>
        public virtual void PopulateFromResponse(PayDetails paymentDetails)
        {
            Identifier = paymentDetails.BilrId;
            Name = paymentDetails.BilrNam;
            IsMobileWallet = paymentDetails.BilrTyp == Payment.PaymentType.MobileWallet.ToStringValue();
            References = PayeeReference.ListFromResponse(paymentDetails.RefLst);

            var referenceNumbers = !paymentDetails.RefNoLst.IsNullOrEmpty()
                ? paymentDetails.RefNoLst
                : (paymentDetails.RefNo != null ? new[] { paymentDetails.RefNo } : new ReferenceNumber[0]);
            if (referenceNumbers.Length > 0)
            {
                ReferenceValues = new PayeeReferenceCollection
                {
                    Label = referenceNumbers[0].DisplayLabel,
                    Value = string.Join(";", referenceNumbers.Select(item => item.RefNo))
                };
            }
        }
    }
}
