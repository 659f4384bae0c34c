using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;
using System;

namespace LorvoVio.Model.CreditCardApplication
{
    /// <summary>
    /// This maps the gateway credit card product to the model, including its fees.
    /// </summary>
    public class CreditCardProduct
    {
        internal void PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account.CreditCardProduct creditCardProduct)
        {
            // The code and name are read through a cast to CreditCardProductInformation, which is
            // the type that exposes them.
            ProductCode = ((CreditCardProductInformation)creditCardProduct).PrdCde;
            ProductName = ((CreditCardProductInformation)creditCardProduct).PrdNm;
            ImageUrl = creditCardProduct.ImgURL;
            Description = creditCardProduct.Desc;
            // Null fees become 0, and text that cannot be parsed throws.
            Fees = System.Convert.ToDouble(creditCardProduct.Fees, System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// The product code of the credit card.
        /// </summary>
        public string ProductCode { get; private set; }

        /// <summary>
        /// The product name of the credit card.
        /// </summary>
        public string ProductName { get; private set; }

        /// <summary>
        /// The image URL of the credit card.
        /// </summary>
        public string ImageUrl { get; private set; }

        /// <summary>
        /// The description of the credit card.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// The fees of the credit card.
        /// </summary>
        public double Fees { get; private set; }
    }
}
