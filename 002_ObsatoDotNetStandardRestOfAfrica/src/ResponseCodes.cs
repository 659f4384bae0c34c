/*
 * Holds the string values the gateway client matches in responses. ResponseCodes lists status
 * values for success and named errors, and ResponseIdentifiers lists the identifiers that tag each
 * kind of response. Many identifiers mirror an operation code in OperationCodes with RES in place
 * of OP, so Login OP0100 pairs with RES0100, but member names on the two sides do not always
 * match. Some identifiers share a value, and as const strings every value is compiled into
 * callers, so an edit needs those callers rebuilt.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient
{
  public static class ResponseCodes
  {
    /// <summary>
    /// Success and SuccessWithNotification are distinct strings, so an equality test against
    /// Success alone does not match 00001.
    /// </summary>
    public const string Success = "00000";
    public const string SuccessWithNotification = "00001";

    /// <summary>
    /// Error values carry different prefixes and lengths (BPY00612 has eight characters, BMB0199
    /// seven), so compare them as whole strings rather than by pattern.
    /// </summary>
    public const string ErrorTransactionExpired = "BPY00612";
    public const string ErrorSessionExpired = "BMB0199";
    public const string ErrorSessionOverride = "ATH00115";
    public const string ErrorBiometricLoginFailure = "ATH00141";

    public const string ErrorRegistration = "SEC03000";

    /// <summary>
    /// A failed save can appear under any of three values, BMB09913, BMBNS09913 or BMBNS09914, so a
    /// check for one of them misses the other two.
    /// </summary>
    public const string ErrorBeneficiarySave = "BMB09913";
    public const string ErrorBeneficiarySaveNorthStar1 = "BMBNS09913";
    public const string ErrorBeneficiarySaveNorthStar2 = "BMBNS09914";

    public const string ErrorASM = "ASM00200";

    public const string ErrorGeneral = "BMB99999";

    /// <summary>
    /// Unlike the other members, this value is a word-style token rather than a letter prefix
    /// followed by digits.
    /// </summary>
    public const string ErrorNoDebitCards = "RETRIEVE_DEBIT_CARDS_FAILED";

  }

  /// <summary>
  /// Look up a pairing by value, not by name: AccountHolderPortfolio RES0200 answers
  /// AccountSummaryDetail OP0200, even though the names differ.
  /// </summary>
  public static class ResponseIdentifiers
  {
    public const string Handshake = "RES0001";
    public const string Login = "RES0100";
    public const string NonTransactionalOneTimePassword = "RES0101";

    public const string VerifySecurityAnswer = "RES0102";

    public const string OTPResendOneTimePassword = "RES0103";
    public const string Logout = "RES0104";

    public const string AcceptTermsAndConditions = "RES0106";

    public const string OTPValidate = "RES0107";

    public const string RegistrationConfirmDetails = "RES0115";
    public const string RegistrationVerifyOneTimePassword = "RES0116";
    public const string RegistrationConfirmOneTimePassword = "RES0117";

    public const string RegistrationCheckUserName = "RES0118";
    public const string RegistrationSetPassword = "RES0119";

    public const string RegistrationSetSecurityQuestionsAnswers = "RES0120";

    public const string ForgotPasswordConfirmDetails = "RES0122";
    public const string ForgotPasswordVerifyOneTimePassword = "RES0123";
    public const string ForgotPasswordConfirmOneTimePassword = "RES0124";
    public const string ForgotPasswordCreatePassword = "RES0125";

    public const string ForgotUsernameConfirmDetails = "RES0133";
    public const string ForgotUsernameVerifyOneTimePassword = "RES0134";
    public const string ForgotUsernameConfirmOneTimePassword = "RES0135";

    public const string InternationalTransferInitialize = "RES0530";

    public const string InternationalTransferDetails = "RES0531";

    public const string InternationalTransferValidate = "RES0532";

    public const string InternationalTransferExecute = "RES0533";

    /// <summary>
    /// RES0563 matches RealTimeGrossSettlementTransferExecute OP0563, although this name drops the
    /// word Transfer.
    /// </summary>
    public const string RealTimeGrossSettlementExecute = "RES0563";

    /// <summary>
    /// RES0515 to RES0517 are also assigned to the DomesticOnceOff members below, so responses from
    /// those two flows carry identical identifiers.
    /// </summary>
    public const string InternationalTransferNewRecipientInitialize = "RES0515";
    public const string InternationalTransferNewRecipientValidate = "RES0516";
    public const string InternationalTransferNewRecipientExecute = "RES0517";

    public const string InterAccountTransferFundTransferViewList = "RES0655";
    public const string InterAccountTransferInitialize = "RES0500";
    public const string InterAccountTransferValidate = "RES0501";
    public const string InterAccountTransferExecute = "RES0502";

    public const string DomesticOnObsatoTransferInitialize = "RES0510";
    public const string DomesticOnObsatoTransferSelectBeneficiary = "RES0513";
    public const string DomesticOnObsatoTransferValidate = "RES0511";
    public const string DomesticOnObsatoTransferExecute = "RES0502"; //Same as inter account transfers

    public const string ObsatoAccountLookup = "RES0664";

    public const string DomesticNotOnObsatoTransferInitialize = "RES0520";
    public const string DomesticNotOnObsatoTransferSelectBeneficiaryAndFromAccount = "RES0521";
    public const string DomesticNotOnObsatoTransferValidate = "RES0522";
    public const string DomesticNotOnObsatoTransferExecute = "RES0523";

    public const string DomesticGhIPSSTransferInitialize = "RES0671";
    public const string DomesticGhIPSSTransferSelectBeneficiaryAndFromAccount = "RES0672";
    public const string DomesticGhIPSSTransferValidate = "RES0673";
    public const string DomesticGhIPSSTransferExecute = "RES0674";

    /// <summary>
    /// Same values as the InternationalTransferNewRecipient identifiers above, so a check for one
    /// also matches the other.
    /// </summary>
    public const string DomesticOnceOffInitialize = "RES0515";
    public const string DomesticOnceOffValidate = "RES0516";
    public const string DomesticOnceOffExecute = "RES0517";

    public const string PaymentListBeneficiaries = "RES0600";
    public const string PaymentListBillers = "RES0631";
    public const string PaymentSubmitOneTime = "RES0632";
    /// <summary>
    /// Confirm RES0603 is declared before Details RES0601 and Verification RES0602; declaration
    /// order here is not numeric.
    /// </summary>
    public const string PaymentConfirm = "RES0603";
    public const string PaymentDetails = "RES0601";
    public const string PaymentVerification = "RES0602";

    public const string PayCreditCardExistingJalmelioCardDetails = "RES0605";
    public const string PayCreditCardExistingOwnCardDetails = "RES0606";
    public const string PayCreditCardOnceOffJalmelioCardDetails = "RES0633";
    public const string PayCreditCardOnceOffJalmelioCardSave = "RES0634";
    public const string PayCreditCardOnceOffJalmelioCardValidate = "RES0635";

    public const string BeneficiaryManagementRecipientDetails = "RES0652";
    public const string BeneficiaryManagementRecipientList = "RES0651";
    public const string BeneficiaryManagementRecipientTypeList = "RES0650";
    public const string BeneficiaryManagementDelete = "RES0653";
    public const string BeneficiaryBankBySwiftCode = "RES0665";
    public const string BeneficiaryCitiesInCountry = "RES0666";
    public const string BeneficiaryBankByCity = "RES0667";
    public const string BeneficiaryBank = "RES0668";
    public const string BeneficiaryAddNew = "RES0661";
    public const string BeneficiaryReviewNewBeneficiary = "RES0662";
    public const string BeneficiarySaveNewBeneficiary = "RES0663";

    /// <summary>
    /// No operation code OP0642 exists in OperationCodes; the one-time payment submission OP0632
    /// pairs with PaymentSubmitOneTime RES0632 above.
    /// </summary>
    public const string SubmitOneTime = "RES0642";

    public const string Menu = "RES0657";
    public const string PointsOfInterest = "RES0800";

    public const string FingerprintRegistration = "RES0130";
    public const string FingerprintLogin = "RES0131";


    public const string AccountHolderPortfolio = "RES0200";

    public const string CASADetail = "RES0301";

    public const string TermDepositDetail = "RES0302";
    public const string CreditCardDetail = "RES0303";
    /// <summary>
    /// Pairs with CreditLimitIncrease OP0309, although this name adds Execute.
    /// </summary>
    public const string CreditLimitIncreaseExecute = "RES0309";

    public const string LoanDetail = "RES0307";

    public const string TransactionHistory = "RES0221";
    public const string TransactionHistoryDetails = "RES0222";

    public const string PesalinkTransactionMobileNumberVerify = "RES0506";
    public const string PesalinkTransactionInitiate = "RES0503";
    public const string PesalinkTransactionValidate = "RES0504";
    public const string PesalinkTransactionExecute = "RES0505";
    public const string PesalinkMobileNumberInitiate = "RES0514";

    /// <summary>
    /// These are named Register where the matching operation codes OP0507 to OP0509 are named
    /// Registration.
    /// </summary>
    public const string PesalinkRegisterInitiate = "RES0507";
    public const string PesalinkRegisterValidate = "RES0508";
    public const string PesalinkRegisterExecute = "RES0509";

    /// <summary>
    /// The names differ from their operation counterparts: CreatePurposeAccount RES0806 answers
    /// OpenPurposeAccount OP0806, GoalTopup RES0807 answers TopupPurposeAccount, and RES0808
    /// answers ListAllPurposeAccount.
    /// </summary>
    public const string CreatePurposeAccount = "RES0806";
    public const string GoalTopup = "RES0807";
    public const string PurposeAccountSummaryDetails = "RES0808";
    public const string PurposeAccountDetail = "RES0809";
    public const string ClosePurposeAccount = "RES0810";

    public const string EmployerList = "RES0461";

    public const string QRCodePaymentExecute = "RES0802";
    public const string QRPaymentExecute = "RES1313";
    /// <summary>
    /// RES0566 has no OP0566 in OperationCodes; it sits next to MerchantManagementPaymentResponse
    /// RES0565.
    /// </summary>
    public const string QRPaymentSuccess = "RES0566";
    public const string QRRetrieveFavouritesDetails = "RES01311";

    public const string ListRegisteredProxies = "RES1315";
    public const string ProxyCustomerDetails = "RES1316";
    public const string ManageProxy = "RES1314";
    public const string UpdateContactDetails = "RES0148";


    /// <summary>
    /// RES0805 answers CASAAccountFeatures OP0805 despite its debit-card name.
    /// </summary>
    public const string DebitCardAccountList = "RES0805";
    public const string DebitCardList = "RES0150";
    public const string DebitCardExecuteResponse = "RES0152";
    public const string DebitCardExecuteLimitResponse = "RES0155";
    public const string DebitCardResetPinExecuteResponse = "RES0153";

    public const string TransactionLimitExecuteResponse = "RES0481";

    /// <summary>
    /// RES3004 pairs with MerchantManagementNewRegistration OP3004, and RES0565 pairs with
    /// MerchantManagementReceivePayment OP0565.
    /// </summary>
    public const string MerchantManagementRegistrationResponse = "RES3004";
    public const string MerchantManagementPaymentResponse = "RES0565";

    public const string DefaultAccountFeatures = "RES1320";

    public const string Resolve = "RES1322";
    public const string VisaPayment = "RES1323";
    public const string VisaFxRate = "RES1324";


    public const string ResolveVisaCard = "RES1325"; 
    public const string UnmaskedNumberDebitCardList = "RES1326";

    public const string VisaAlias = "RES1327";
    /// <summary>
    /// RES1328 answers the operation named AliasDetails OP1328.
    /// </summary>
    public const string CustomerContactDetail = "RES1328";
  }
}
