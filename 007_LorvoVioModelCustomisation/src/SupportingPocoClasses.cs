namespace LorvoVio.Model.Customisation
{
    public enum AccountHolderIdentificationType
    {
        NationalIdentificationNumber,
        PassportNumber,
        MilitaryCardNumber,
        DriverLicenseNumber,
        BirthCertificate,
        Zanzibar,
        VoterNumber,
        IdentityCard
    }

    public enum AccountIdentificationType
    {
        Account,
        CreditCard
    }

    /// <summary>
    /// NotRequired is the first member, so it is the value an unset property of this type receives.
    /// </summary>
    public enum AccountIdentificationDataRequirement
    {
        NotRequired,
        AccountNumber,
        AccountNumberWithDebitCardDetails,
        AccountNumberWithBranch,
        AccountNumberWithDebitCardDetailsAndBranch
    }

    public enum CountryCustomisationBeneficiaryBranchSearch
    {
        None,
        Branch,
        CityBankBranch,
        SwiftCode,
        SwiftBankBranchCode,
    }

    /// <summary>
    /// Required is the first member and the default when this value is not set.
    /// </summary>
    public enum CountryCustomisationBeneficiaryName
    {
        Required,
        RequiredWhenSavingBeneficiary,
        FirstAndLastName,
        LookedUp
    }

    /// <summary>
    /// Unavailable is first, so an unset reference setting hides the reference field.
    /// </summary>
    public enum CountryCustomisationReference
    {
        Unavailable,
        Optional,
        Required,
    }

    /// <summary>
    /// AddressLines is the default for an unset value.
    /// </summary>
    public enum CountryCustomisationInternationalBeneficiaryAddress
    {
        AddressLines,
        AddressLinesWithCityAndCountry,
        AddressLinesWithCountry
    }

    public enum CountryCustomisationInternationalTransferClearing
    {
        ClearingNetworkAndCode,
        SortCode,
    }

    /// <summary>
    /// Unavailable is first, so payment reason is off unless it is configured.
    /// </summary>
    public enum CountryCustomisationPaymentReason
    {
        Unavailable,
        Selection,
        SelectionWithRemittanceInformation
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
        PaymentReason,
        PaymentReferenceOptional,
        PaymentReferenceRequired
    }
}
