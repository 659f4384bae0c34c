/*
 * Holds one country's settings for transfer, bill payment, login, account-settings and
 * savings-goal screens as plain settable properties, with logic only for picking a domestic
 * not-on-us form. Unset values follow the language defaults: bools false, ints zero, strings,
 * arrays and the dictionary null, and enum properties their first member. The three exceptions are
 * LoginIsRegisterVisible, SettingsCanConfigureOTPType and SettingsCanChangeContactDetails, which
 * start true. Domestic not-on-us form rules are held per transaction type, and
 * GetDomesticTransferNotOnUsFormCustomisation chooses among them, falling back to an entry whose
 * type is null.
 */
using Obsato.DotNetStandard.DataTypes;
using System.Collections.Generic;

namespace LorvoVio.Model.Customisation
{
    public class CountryCustomisation
    {
        public AccountHolderIdentificationType[] SecurityAccountHolderIdentificationTypes { get; set; }
        public AccountIdentificationType[] SecurityAccountIdentificationTypes { get; set; }
        public AccountIdentificationDataRequirement AccountIdentificationDataRequirement { get; set; }
        public AccountIdentificationDataRequirement AccountIdentificationDataRequirementForCorporateUser { get; set; }
        public bool InterAccountTransferReferenceFieldIsValidationRequired { get; set; }
        public int InterAccountTransferReferenceMaximumLength { get; set; }
        public string DomesticTransferOnUsAccountNumberFieldLabel { get; set; }
        public CountryCustomisationBeneficiaryBranchSearch DomesticTransferOnUsBranchSearch { get; set; }
        public CountryCustomisationBeneficiaryName DomesticTransferOnUsBeneficiaryName { get; set; }
        public int DomesticTransferOnUsBeneficiaryNameMaximumLength { get; set; }
        public CountryCustomisationReference DomesticTransferOnUsReference { get; set; }
        public int DomesticTransferOnUsReferenceMaximumLength { get; set; }
        public CountryCustomisationBeneficiaryName DomesticTransferNotOnUsBeneficiaryName { get; set; }
        public int DomesticTransferNotOnUsBeneficiaryNameMaximumLength { get; set; }
        /// <summary>
        /// Read through GetDomesticTransferNotOnUsFormCustomisation rather than by index, since
        /// that method gives an exact TransactionType match priority over the null-type fallback
        /// wherever each sits in the array.
        /// </summary>
        public CountryCustomisationDomesticTransferNotOnUsForm[] DomesticTransferNotOnUsFormCustomisation { get; set; }
        public string DomesticTransferNotOnUsAccountNumberFieldLabel { get; set; }
        public string DomesticTransferNotOnUsAccountNumberFieldRequiredMessage { get; set; }
        public CountryCustomisationBeneficiaryName RealTimeGrossSettlementBeneficiaryName { get; set; }
        public int RealTimeGrossSettlementBeneficiaryNameMaximumLength { get; set; }
        public bool RealTimeGrossSettlementBeneficiaryIsClearingNetworkSpecified { get; set; }
        public bool RealTimeGrossSettlementBeneficiaryIsClearingCodeSpecified { get; set; }
        public CountryCustomisationReference RealTimeGrossSettlementReference { get; set; }
        public int RealTimeGrossSettlementMaximumLength { get; set; }
        public string InternationalTransferPageTitle { get; set; }
        public CountryCustomisationBeneficiaryName InternationalTransferBeneficiaryName { get; set; }
        public int InternationalTransferBeneficiaryNameMaximumLength { get; set; }
        public CountryCustomisationInternationalBeneficiaryAddress InternationalTransferBeneficiaryAddress { get; set; }
        public bool InternationalTransfersRequireAccountHolderConfirmation { get; set; }
        public CountryCustomisationInternationalTransferClearing InternationalTransferClearing { get; set; }
        public bool InternationalTransferIntermediaryIsClearingCodeSpecified { get; set; }
        public bool InternationalTransferIntermediaryIsClearingNetworkSpecified { get; set; }
        public CountryCustomisationInternationalTransferDetails InternationalTransferDetails { get; set; }
        public int InternationalTransferDetailsMaximumLength { get; set; }
        public bool HasGovernmentBillPayment { get; set; }
        public bool BillPaymentValidateIsSingleDataBundle { get; set; }
        public bool BillPaymentIsMobileNumberVerificationRequiredForWallet { get; set; }
        public bool LoginIsTermsAndConditionFieldVisible { get; set; }
        public string ISOCountryCode { get; set; }
        public CurrencyCode ISOCurrencyCode { get; set; }
        /// <summary>
        /// Starts true rather than false, so a country whose settings never assign this property
        /// still has the flag on; the same holds for the two Settings flags below that are
        /// initialised to true.
        /// </summary>
        public bool LoginIsRegisterVisible { get; set; } = true;
        public string BankSwiftCode { get; set; }
        public string CountryCallingCode { get; set; }
        public string[] AdditionalLanguages { get; set; }
        public bool SettingsCanConfigureOTPType { get; set; } = true;
        public bool SettingsCanChangeContactDetails { get; set; } = true;
        public bool IsTransactionShortcutPageTitleTransfer { get; set; }
        public bool HasQRCodePayment { get; set; }
        public bool HasCreditCardOffer { get; set; }
        public bool HasDebitCardFunctionality { get; set; }
        /// <summary>
        /// Null until assigned, so readers of this dictionary get null rather than an empty map
        /// when no entries were set.
        /// </summary>
        public Dictionary<string, string> SplashScreenItems { get; set; }
        public bool HasPurposeAccount { get; set; }
        public string PurposeAccountCardAddSavingGoal { get; set; }
        public bool CanUseOtherAccountTransfer { get; set; }
        public int MinimumGoalAmount { get; set; }
        public bool UseMonthlyFrequencyOnly { get; set; }
        public string GoalCreatedSuccessfullyLabel { get; set; }
        public string CreateAnotherGoalButtonLabel { get; set; }
        public string GoalTopuReferenceText { get; set; }
        public string PurposeAccountInformationText { get; set; }
       
        public bool CanViewKycDocuments { get; set; }
        public bool HasAtmQRWithdrawals { get; set; }
        public bool CanContactCenterToUpdateLimits { get; set; }
        public string NegotiatedRateNote { get; set; }
        public bool HasVisaPay { get; set; }
        public string SettingsExampleMobileNumber { get; set; }
        public bool HasProxyPay { get; set; }

        /// <summary>
        /// Scans the whole array without stopping at a hit, so when several entries qualify the
        /// last one wins. With entries [null, "A", "A"], asking for "A" returns the third entry and
        /// asking for "B" returns the first. Returns null when the array is null or empty, or when
        /// it has neither a match nor a null-type entry.
        /// </summary>
        public CountryCustomisationDomesticTransferNotOnUsForm GetDomesticTransferNotOnUsFormCustomisation(string transactionType)
        {
            CountryCustomisationDomesticTransferNotOnUsForm defaultForm = null;
            CountryCustomisationDomesticTransferNotOnUsForm foundForm = null;
            if (DomesticTransferNotOnUsFormCustomisation != null)
            {
                foreach (CountryCustomisationDomesticTransferNotOnUsForm form in DomesticTransferNotOnUsFormCustomisation)
                {
                    // String == compares ordinally and is case-sensitive, so "a" does not match
                    // "A".
                    if (form.TransactionType == transactionType) foundForm = form;
                    // When transactionType is itself null, both tests hold for the same entry, and
                    // the result is the last null-type entry in the array.
                    if (form.TransactionType == null) defaultForm = form;
                }
            }
            // An exact match is returned even if a null-type entry appears after it in the array.
            if (foundForm != null) return foundForm;
            return defaultForm;
        }
    }

    /// <summary>
    /// One set of domestic not-on-us form rules. The lookup method selects it by TransactionType,
    /// and the selected entry supplies these values in place of country-wide ones.
    /// </summary>
    public class CountryCustomisationDomesticTransferNotOnUsForm
    {
        /// <summary>
        /// Null marks this entry as the fallback, returned when no entry's type equals the
        /// requested one.
        /// </summary>
        public string TransactionType { get; set; }
        public bool DomesticTransferNotOnUsOnceOffIsAddressFieldsRequired { get; set; }
        public CountryCustomisationBeneficiaryBranchSearch DomesticTransferNotOnUsBranchSearch { get; set; }
        public CountryCustomisationReference DomesticTransferNotOnUsReference { get; set; }
        /// <summary>
        /// Zero unless set, as with every int here.
        /// </summary>
        public int DomesticTransferNotOnUsReferenceMaximumLength { get; set; }
        public bool DomesticTransferNotOnUsChargeDescriptionFieldRequired { get; set; }
        public CountryCustomisationPaymentReason DomesticTransferNotOnPaymentReason { get; set; }
    }
}
