using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;
using System.Collections.Generic;

namespace LorvoVio.Model.CreditCardApplication
{
    /// <summary>
    /// Class represents the information of the credit card application.
    /// </summary>
    public class CreditCardApplicationDetail
    {
        /// <summary>
        /// Fields are copied straight from the gateway's abbreviated names; only the description
        /// list is converted.
        /// </summary>
        internal void PopulateFromResponse(CreditCardApplicationDetailResponse response)
        {
            HeaderLabel = response.HdrLbl;
            ImageUrl = response.ImgUrl;
            DescriptionHeaderLabel1 = response.DescHdrLbl1;
            DescriptionHeaderLabel2 = response.DescHdrLbl2;
            // ToListNullSafe is used so the description list is produced even when DescData comes
            // back from the gateway as null.
            Descriptions = response.DescData.ToListNullSafe();
        }

        /// <summary>
        /// Gets the header lable.
        /// </summary>
        public string HeaderLabel { get; private set; }

        /// <summary>
        /// Gets the image URL.
        /// </summary>
        public string ImageUrl { get; private set; }

        /// <summary>
        /// Gets the description header labe1.
        /// </summary>
        public string DescriptionHeaderLabel1 { get; private set; }

        /// <summary>
        /// Gets the description header labe2.
        /// </summary>
        public string DescriptionHeaderLabel2 { get; private set; }

        /// <summary>
        /// Gets the descriptions.
        /// </summary>
        public List<string> Descriptions { get; private set; }
    }
}
