/*
 * Defines the enumerations that CountryCustomisation and its form entries use to choose
 * identification data, branch search, beneficiary-name handling, reference, address, clearing and
 * payment-reason modes. None of them declares explicit values, so each member's number is its
 * position counting from zero. Inserting or reordering members shifts the numbers of those after
 * them. A property of these types that is never assigned holds the first member.
 */
namespace LorvoVio.Model.Customisation
{
    /// <summary>
    /// Used as an array element type in SecurityAccountHolderIdentificationTypes, so a country can
    /// list several of these values at once.
    /// </summary>
    public enum AccountHolderIdentificationType
    {
        NationalIdentificationNumber,
        PassportNumber,
        MilitaryCardNumber,
        DriverLicenseNumber,
        BirthCertificate,
        Zanzibar,
        VoterNumber,
        IdentityCard,
        IdentityNumber,
        NationalIdCard,
        MerchantIdentity,
        CompanyRegistrationNumber,
        BeneficiaryNumber,
        RefugeeNumber,
        MozambiqueVoter,
        SANationalIdentityDocument
    }

    public enum AccountIdentificationType
    {
        Account,
        CreditCard,
        Card
    }

    /// <summary>
    /// NotRequired is the value of both AccountIdentificationDataRequirement properties until they
    /// are assigned.
    /// </summary>
    public enum AccountIdentificationDataRequirement
    {
        NotRequired,
        AccountNumber,
        AccountNumberWithDebitCardDetails,
        AccountNumberWithBranch,
        AccountNumberWithDebitCardDetailsAndBranch,
        CardRandomDigits,
        BranchCodeAndCardRandomDigits,
        BranchCodeAndCardExpiryDateAndCVV
    }

    /// <summary>
    /// None, not NoBranchSearch, is what an unassigned branch-search property holds, since it is
    /// member zero.
    /// </summary>
    public enum CountryCustomisationBeneficiaryBranchSearch
    {
        None,
        Branch,
        CityBankBranch,
        SwiftCode,
        SwiftBankBranchCode,
        NoBranchSearch,
        BankLookup,
        BranchLookup,
        SwiftCodeWithBankAndBranchLookup
    }

    /// <summary>
    /// Required is member zero, so a beneficiary-name property that is never set reads as Required.
    /// </summary>
    public enum CountryCustomisationBeneficiaryName
    {
        Required,
        RequiredWhenSavingBeneficiary,
        FirstAndLastName,
        LookedUp,
        AccountHolderLookup,
        Disabled,
        BillPaymentBiller,
        FirstAndLastNameWithCustomisableMaximumLength,
        ProvideAccountOwnerName
    }

    /// <summary>
    /// Unavailable is member zero and the value of any reference property left unset.
    /// </summary>
    public enum CountryCustomisationReference
    {
        Unavailable,
        Optional,
        Required,
        ReferenceToRecipient,
        ReferenceToBoth
    }

    public enum CountryCustomisationInternationalBeneficiaryAddress
    {
        AddressLines,
        AddressLinesWithCityAndCountry,
        AddressLinesWithCountry,
        City,
        Country
    }

    public enum CountryCustomisationInternationalTransferClearing
    {
        ClearingNetworkAndCode,
        SortCode,
        All
    }

    /// <summary>
    /// Unavailable is 0 and None is 3; an unset DomesticTransferNotOnPaymentReason holds
    /// Unavailable, not None.
    /// </summary>
    public enum CountryCustomisationPaymentReason
    {
        Unavailable,
        Selection,
        SelectionWithRemittanceInformation,
        None,
        Remittance
    }
}

namespace LorvoVio.Model
{
    /// <summary>
    /// This type lives in LorvoVio.Model, not in the Customisation namespace. Code that uses it
    /// needs that namespace in scope.
    /// </summary>
    public enum CountryCustomisationInternationalTransferDetails
    {
        /// <summary>
        /// Member zero, so an unset InternationalTransferDetails reads as PaymentReason.
        /// </summary>
        PaymentReason,
        PaymentReferenceOptional,
        PaymentReferenceRequired
    }
}
