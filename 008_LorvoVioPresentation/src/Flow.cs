namespace LorvoVio.Presentation
{
    /// <summary>
    /// The user journeys whose start and end are reported to analytics.
    /// </summary>
    public enum Flow
    {
        AccountsTermDepositDetails,
        BeneficiaryManagement,
        DomesticNotOnUs,
        DomesticOnUs,
        EWalletDeregistration,
        EWalletRegistration,
        RecipientManagement,
        TransactionInternational,
        TransactionLimit,
        TransactionRGTS,
        TransactionsAccountToAccount,
        UserAuthorizationForgotPassword,
        UserAuthorizationForgotUsername,
        UserAuthorizationRegistration
    }
}
