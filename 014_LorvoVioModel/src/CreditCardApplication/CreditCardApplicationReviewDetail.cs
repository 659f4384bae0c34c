using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;
using Obsato.Xamarin.Platform;
using LorvoVio.Model.Internals;
using System;

namespace LorvoVio.Model.CreditCardApplication
{
    /// <summary>
    /// Class represents the information of the credit card application.
    /// </summary>
    public class CreditCardApplicationReviewDetail
    {
        /// <summary>
        /// This populates the review from an existing application. Repayment, branch, file and the
        /// flag fields are not set here.
        /// </summary>
        internal void PopulateFromResponse(CreditCardApplicationViewDetailResponse response)
        {
            ProductName = response.PrdNm;
            ImageUrl = response.ImgURL;
            ApplicationStatus = response.ApplnStatus;
            // The string "CrdLmtAmt" labels the field passed to the Money conversion.
            CreditLimit = GatewayDataConversionsToModel.Money("CrdLmtAmt", response.CrdLmtAmt);
            CreditType = response.CrdTyp;
            MonthlyRepaymentText = response.MthlyRepayAmt;
            MaskedAccountNumber = response.MkdActNo;
            AccountNumber = response.ActNo;
            DebitDate = response.Debitdt;
            CreditCardDeliveryOption = response.CrdDelv;
            CreditCardShield = response.CrdShld;
            InterestRate = System.Convert.ToDouble(response.IntRate, System.Globalization.CultureInfo.InvariantCulture);
            DisplayMessage = response.DispMsg;
        }

        /// <summary>
        /// Gets the product name.
        /// </summary>
        public string ProductName { get; private set; }

        /// <summary>
        /// Gets the image URL.
        /// </summary>
        public string ImageUrl { get; private set; }

        /// <summary>
        /// Gets the application status.
        /// </summary>
        public string ApplicationStatus { get; private set; }
        /// <summary>
        /// Gets the credit limit.
        /// </summary>
        public Money CreditLimit { get; private set; }

        /// <summary>
        /// Gets the type of the credit.
        /// </summary>
        public string CreditType { get; private set; }

        /// <summary>
        /// Gets the repayment option flag.
        /// </summary>
        public string RepaymentOptionFlag { get; private set; }

        /// <summary>
        /// Gets the repayment option value.
        /// </summary>
        public string RepaymentOptionValue { get; private set; }

        /// <summary>
        /// Gets the monthly repayment text.
        /// </summary>
        public string MonthlyRepaymentText { get; private set; }

        /// <summary>
        /// Gets the masked account number.
        /// </summary>
        public string MaskedAccountNumber { get; private set; }

        /// <summary>
        /// Gets the account number.
        /// </summary>
        public string AccountNumber { get; private set; }

        /// <summary>
        /// Gets the domicile branch code of the account number.
        /// </summary>
        public string DomicileBranchCode { get; private set; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Gets the debit date.
        /// </summary>
        public string DebitDate { get; private set; }

        /// <summary>
        /// Gets the debit date key of the debit date.
        /// </summary>
        public string DebitDateKey { get; private set; }

        /// <summary>
        /// Gets the credit card delivery option.
        /// </summary>
        public string CreditCardDeliveryOption { get; private set; }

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
        /// Gets whether card is insured.
        /// </summary>
        public bool IsInsureCreditCard { get; private set; }

        /// <summary>
        /// Gets whether the credit card is more than the pre-qualified credit card program
        /// </summary>
        public bool IsMoreThanPrequalified { get; private set; }

        /// <summary>
        /// Gets the card delivery option.
        /// </summary>
        public DeliveryFilterType CardDeliveryOption { get; private set; }

        /// <summary>
        /// Gets the destination account of the credit card.
        /// </summary>
        public Account DestinationAccount { get; private set; }

        /// <summary>
        /// Gets the selected payment option.
        /// </summary>
        public CreditCardPaymentOption PaymentOptionSelected { get; private set; }

        /// <summary>
        /// Gets the percentage of payment.
        /// </summary>
        public int PercentageOfPayment { get; private set; }

        /// <summary>
        /// Gets the name of the selected branch.
        /// </summary>
        public string BranchName { get; private set; }

        /// <summary>
        /// Gets the bank code of the branch.
        /// </summary>
        public string BankCode { get; private set; }

        /// <summary>
        /// Gets the branch code of the branch.
        /// </summary>
        public string BranchCode { get; private set; }

        /// <summary>
        /// Gets the credit card terms and condition.
        /// </summary>
        public string CreditCardTermsAndCondition { get; private set; }
        /// <summary>
        /// This holds the attached file as Base64, then escaped by StringHelper; it is set only
        /// when bytes are supplied.
        /// </summary>
        public string FileDataBase64String { get; private set; }

        public string FileName { get; private set; }
        public string FileContentType { get; private set; }
        /// <summary>
        /// The size is the raw byte count as a string, taken before Base64 encoding. For example, 3
        /// bytes gives "3", not the 4 encoded characters.
        /// </summary>
        public string FileSize { get; private set; }

        /// <summary>
        /// Initialises the data for review based on the card setup step
        /// as well as the <see cref="CreditCardOffer"/>  information.
        /// </summary>
        /// <param name="creditCardOffer">the offer</param>
        /// <param name="cardLimit">the card limit</param>
        /// <param name="isInsureCreditCard">the card insurance</param>
        /// <param name="cardDeliveryOption">the card delivery option</param>
        /// <param name="creditCardBranchDetail">the branch detail</param>
        /// <param name="fileByteArray">the file byte array</param>
        /// <param name="fileResult">the file result</param>
        public void ApplyNowStep1Data(CreditCardOffer creditCardOffer,
            Money cardLimit, bool isInsureCreditCard, DeliveryFilterType cardDeliveryOption,
            CreditCardBranchDetail creditCardBranchDetail, byte[] fileByteArray = null, FileResult fileResult = null)
        {
            // Product and shield data come from the offer, so CreditCardApplicationSetupDetail
            // must already be populated.
            ProductName = creditCardOffer.ProductName;
            ImageUrl = creditCardOffer.ProductImageUrl;
            CreditCardShield = creditCardOffer.CreditCardApplicationSetupDetail.CreditCardShield;
            InterestRate = creditCardOffer.CreditCardApplicationSetupDetail.InterestRate;
            DisplayMessage = creditCardOffer.CreditCardApplicationSetupDetail.DisplayMessage;

            CreditLimit = cardLimit;
            IsInsureCreditCard = isInsureCreditCard;
            CardDeliveryOption = cardDeliveryOption;
            CreditCardTermsAndCondition = creditCardOffer.CreditCardApplicationSetupDetail.CreditCardTermsAndCondition;
            // The flag is true only when the offer flow is PrequalifiedWithAdditionalFunds.
            IsMoreThanPrequalified = creditCardOffer.CreditCardApplicationFlow ==
                                     ProductTopupRequestType.PrequalifiedWithAdditionalFunds;

            // Without branch details, the branch name and code keep their earlier values.
            if (creditCardBranchDetail != null)
            {
                BranchName = creditCardBranchDetail.BranchName;
                // The integer branch code is stored as a string to match the other gateway fields.
                BranchCode = System.Convert.ToString(creditCardBranchDetail.BranchCode);
            }

            // The file bytes and the file metadata are applied independently, so either one can be
            // set without the other.
            if (fileByteArray != null)
            {
                FileDataBase64String = StringHelper.GetEscapedString(System.Convert.ToBase64String(fileByteArray));
                FileSize = System.Convert.ToString(fileByteArray.Length);
            }

            if (fileResult != null)
            {
                FileName = fileResult.FileName;
                FileContentType = fileResult.ContentType;
            }
        }

        /// <summary>
        /// Initialises the data for review based on the payment options step.
        /// </summary>
        /// <param name="account">the account</param>
        /// <param name="debitDate">the debit date</param>
        /// <param name="paymentOptionSelected">the payment option selected</param>
        /// <param name="percentage">the pay percentage</param>
        public void ApplyNowStep2Data(Account account,
            CreditCardDebitDateDetail debitDate, CreditCardPaymentOption paymentOptionSelected, int percentage)
        {
            // The account is required; a null account fails on the next line.
            DestinationAccount = account;
            Description = account.Description;
            MaskedAccountNumber = account.MaskedNumber;
            AccountNumber = account.Number;
            DebitDate = debitDate.DebitDateValue;
            // The integer key is kept as a string for submission, while DebitDate holds the
            // displayed value.
            DebitDateKey = System.Convert.ToString(debitDate.DebitDateKey);

            //get the branch code of the account
            if (account is AccountTransactional accountTransactional)
            {
                // Only transactional accounts carry a branch code; for other accounts
                // DomicileBranchCode keeps its previous value.
                DomicileBranchCode = accountTransactional.BranchCode;
            }

            //get the selected payment option.
            PaymentOptionSelected = paymentOptionSelected;
            // The repayment flag is set for every option, even those the switch below does not
            // handle.
            RepaymentOptionFlag = GatewayDataConversionsFromModel.FromCreditCardPaymentOption(paymentOptionSelected);
            // Options other than Percentage and OutstandingBalance leave the value and percentage
            // unchanged.
            switch (paymentOptionSelected)
            {
                case CreditCardPaymentOption.Percentage:
                    RepaymentOptionValue = System.Convert.ToString(percentage);
                    PercentageOfPayment = percentage;
                    break;
                // Paying the outstanding balance sends no value and resets the percentage to 0.
                case CreditCardPaymentOption.OutstandingBalance:
                    RepaymentOptionValue = null;
                    PercentageOfPayment = 0;
                    break;
            }
        }
    }
}
