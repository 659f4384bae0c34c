/*
 * Gives each gateway request a fixed operation code, held as public const strings in one static
 * class so callers name a request by member rather than by literal. Codes are grouped by feature,
 * often in runs of initialize, validate and execute steps with adjacent numbers, though
 * declaration order does not always follow numeric order. Values are not unique: some members
 * share a code, so a code on its own cannot tell which member produced it. Because these are
 * const, each value is copied into every assembly that uses it at compile time, so changing one
 * means rebuilding those assemblies.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient
{
  /// <summary>
  /// Members have the form OP followed by digits, but not all are the same width (OP0001 beside
  /// OP03000), so treat them as opaque strings rather than numbers to parse or pad.
  /// </summary>
  public static class OperationCodes
  {
    public const string Handshake = "OP0001";
    public const string Login = "OP0100";
    public const string NonTransactionalOneTimePassword = "OP0101";
    public const string VerifySecurityAnswer = "OP0102";
    public const string OTPResendOneTimePassword = "OP0103";
    public const string Logout = "OP0104";
    public const string AcceptTermsAndConditions = "OP0106";
    public const string OTPValidate = "OP0107";
    public const string RegistrationTermsAndConditions = "OP0114";
    public const string RegistrationConfirmDetails = "OP0115";
    public const string RegistrationVerifyOneTimePassword = "OP0116";
    public const string RegistrationConfirmOneTimePassword = "OP0117";
    public const string RegistrationCheckUserName = "OP0118";
    public const string RegistrationSetPassword = "OP0119";
    public const string RegistrationSetSecurityQuestionsAnswers = "OP0120";
    /// <summary>
    /// OP0126 is numerically after the forgot-password run OP0122 to OP0125 that follows it, so
    /// numeric order and declaration order part ways here.
    /// </summary>
    public const string RegistrationGetDebitCardRandomDigits = "OP0126";

    /// <summary>
    /// The forgot-password steps run OP0122 to OP0125 in declared order; ResetPasswordConfirm sits
    /// apart at OP0142.
    /// </summary>
    public const string ForgotPasswordConfirmDetails = "OP0122";
    public const string ForgotPasswordVerifyOneTimePassword = "OP0123";
    public const string ForgotPasswordConfirmOneTimePassword = "OP0124";
    public const string ForgotPasswordCreatePassword = "OP0125";
    public const string ResetPasswordConfirm = "OP0142";

    public const string ForgotUsernameConfirmDetails = "OP0133";
    public const string ForgotUsernameVerifyOneTimePassword = "OP0134";
    public const string ForgotUsernameConfirmOneTimePassword = "OP0135";


    /// <summary>
    /// Four consecutive codes, OP0530 to OP0533, in the same order as declared.
    /// </summary>
    public const string InternationalTransferInitialize = "OP0530";
    public const string InternationalTransferDetails = "OP0531";
    public const string InternationalTransferValidate = "OP0532";
    public const string InternationalTransferExecute = "OP0533";


    /// <summary>
    /// Unlike the inter-account run, this one has four steps, with a selection step OP0561 between
    /// initialize OP0560 and validate OP0562.
    /// </summary>
    public const string RealTimeGrossSettlementTransferInitialize = "OP0560";
    public const string RealTimeGrossSettlementTransferSelectBeneficiaryAndFromAccount = "OP0561";
    public const string RealTimeGrossSettlementTransferValidate = "OP0562";
    public const string RealTimeGrossSettlementTransferExecute = "OP0563";

    /// <summary>
    /// These three values, OP0515 to OP0517, are repeated exactly by the DomesticOnceOff members
    /// below, so either name yields the same request code.
    /// </summary>
    public const string InternationalTransferNewRecipientInitialize = "OP0515";
    public const string InternationalTransferNewRecipientValidate = "OP0516";
    public const string InternationalTransferNewRecipientExecute = "OP0517";

    /// <summary>
    /// OP0655 lies numerically beside the beneficiary-management codes OP0650 to OP0653, even
    /// though it is grouped with the inter-account transfer members.
    /// </summary>
    public const string InterAccountTransferFundTransferViewList = "OP0655";
    public const string InterAccountTransferInitialize = "OP0500";
    public const string InterAccountTransferValidate = "OP0501";
    public const string InterAccountTransferExecute = "OP0502";

    public const string DomesticOnObsatoTransferInitialize = "OP0510";
    /// <summary>
    /// SelectBeneficiary is OP0513 yet is declared between OP0510 and OP0511, so step order here
    /// does not follow numeric order.
    /// </summary>
    public const string DomesticOnObsatoTransferSelectBeneficiary = "OP0513";
    public const string DomesticOnObsatoTransferValidate = "OP0511";
    /// <summary>
    /// Shares OP0502 with InterAccountTransferExecute, so both flows finish with the same request
    /// code, and editing one value separates flows that currently send the same code.
    /// </summary>
    public const string DomesticOnObsatoTransferExecute = "OP0502";

    public const string ObsatoAccountLookup = "OP0664";
    /// <summary>
    /// The branch list uses OP9901, far outside the OP0xxx range of the lookup just above it.
    /// </summary>
    public const string ObsatoBranchList = "OP9901";

    public const string DomesticNotOnObsatoTransferInitialize = "OP0520";
    public const string DomesticNotOnObsatoTransferSelectBeneficiaryAndFromAccount = "OP0521";
    public const string DomesticNotOnObsatoTransferValidate = "OP0522";
    public const string DomesticNotOnObsatoTransferExecute = "OP0523";

    /// <summary>
    /// Follows the same four-step shape as the real-time gross settlement and not-on-Obsato runs,
    /// using OP0671 to OP0674.
    /// </summary>
    public const string DomesticGhIPSSTransferInitialize = "OP0671";
    public const string DomesticGhIPSSTransferSelectBeneficiaryAndFromAccount = "OP0672";
    public const string DomesticGhIPSSTransferValidate = "OP0673";
    public const string DomesticGhIPSSTransferExecute = "OP0674";

    public const string DomesticTZRTTransferInitialize = "OP0570";
    public const string DomesticTZRTTransferSelectBeneficiaryAndFromAccount = "OP0571";
    public const string DomesticTZRTTransferValidate = "OP0572";
    public const string DomesticTZRTTransferExecute = "OP0573";

    /// <summary>
    /// Identical values to the InternationalTransferNewRecipient members: for example,
    /// DomesticOnceOffValidate and InternationalTransferNewRecipientValidate are both OP0516.
    /// </summary>
    public const string DomesticOnceOffInitialize = "OP0515";
    public const string DomesticOnceOffValidate = "OP0516";
    public const string DomesticOnceOffExecute = "OP0517";

    /// <summary>
    /// PaymentDetails, PaymentVerification and PaymentConfirm are consecutive (OP0601 to OP0603),
    /// while the list, biller and one-time codes come from other ranges.
    /// </summary>
    public const string PaymentListBeneficiaries = "OP0600";
    public const string PaymentListBillers = "OP0631";
    public const string PaymentSubmitOneTime = "OP0632";
    public const string PaymentDetails = "OP0601";
    public const string PaymentVerification = "OP0602";
    public const string PaymentConfirm = "OP0603";
    public const string PaymentRetrieveBillerDetails = "OP0607";

    /// <summary>
    /// The existing-card pair is OP0605 and OP0606, and the once-off trio is OP0633 to OP0635,
    /// declared as details, save, validate.
    /// </summary>
    public const string PayCreditCardExistingJalmelioCardDetails = "OP0605";
    public const string PayCreditCardExistingOwnCardDetails = "OP0606";
    public const string PayCreditCardOnceOffJalmelioCardDetails = "OP0633";
    public const string PayCreditCardOnceOffJalmelioCardSave = "OP0634";
    public const string PayCreditCardOnceOffJalmelioCardValidate = "OP0635";

    /// <summary>
    /// Three runs: list, type list, details and delete use OP0650 to OP0653; add, review and save
    /// use OP0661 to OP0663; bank and city lookups use OP0665 to OP0668.
    /// </summary>
    public const string BeneficiaryManagementRecipientDetails = "OP0652";
    public const string BeneficiaryManagementRecipientList = "OP0651";
    public const string BeneficiaryManagementRecipientTypeList = "OP0650";
    public const string BeneficiaryManagementDelete = "OP0653";
    public const string BeneficiaryBankBySwiftCode = "OP0665";
    public const string BeneficiaryCitiesInCountry = "OP0666";
    public const string BeneficiaryBankByCity = "OP0667";
    public const string BeneficiaryBank = "OP0668";
    public const string BeneficiaryAddNew = "OP0661";
    public const string BeneficiaryReviewNewBeneficiary = "OP0662";
    public const string BeneficiarySaveNewBeneficiary = "OP0663";

    /// <summary>
    /// Unrelated features grouped together, with codes drawn from separate ranges (OP0657, OP0800,
    /// OP0130, OP0131, OP0200).
    /// </summary>
    public const string Menu = "OP0657";
    public const string PointsOfInterest = "OP0800";
    public const string FingerprintRegistration = "OP0130";
    public const string FingerprintLogin = "OP0131";
    public const string AccountSummaryDetail = "OP0200";

    /// <summary>
    /// Detail codes use the OP030x range (OP0301 to OP0303, OP0307, OP0309), while search and
    /// statement listings use OP0401 to OP0403.
    /// </summary>
    public const string CASADetail = "OP0301";
    public const string CASASearch = "OP0401";
    public const string TermDepositDetail = "OP0302";
    public const string CreditCardDetail = "OP0303";
    public const string CreditCardUnbilledStatements = "OP0402";
    public const string CreditCardBilledStatements = "OP0403";
    public const string CreditLimitIncrease = "OP0309";

    public const string LoanDetail = "OP0307";

    /// <summary>
    /// Validate is OP0460 and execute is OP0462; the OP0461 between them belongs to EmployerList,
    /// declared further down.
    /// </summary>
    public const string LoanTopupValidate = "OP0460";
    public const string LoanTopupCreditCardApplicationExecute = "OP0462";

    /// <summary>
    /// Application codes run OP0470 to OP0473, and OpenApplications continues the run at OP0474
    /// near the end of the class.
    /// </summary>
    public const string CreditCardApplicationProductList = "OP0470";
    public const string CreditCardApplicationDetail = "OP0471";
    public const string CreditCardApplicationInitiate = "OP0472";

    public const string CreditCardApplicationViewDetail = "OP0473";

    public const string TransactionHistory = "OP0221";
    public const string TransactionHistoryDetails = "OP0222";

    /// <summary>
    /// Transaction codes OP0503 to OP0506 are declared with verify first, and the mobile-number
    /// initiate code OP0514 sits outside that run.
    /// </summary>
    public const string PesalinkTransactionMobileNumberVerify = "OP0506";
    public const string PesalinkTransactionInitiate = "OP0503";
    public const string PesalinkTransactionValidate = "OP0504";
    public const string PesalinkTransactionExecute = "OP0505";
    public const string PesalinkMobileNumberInitiate = "OP0514";

    /// <summary>
    /// Registration uses OP0507 to OP0509, in the gap between the transaction verify code and the
    /// domestic transfer range.
    /// </summary>
    public const string PesalinkRegistrationAccounts = "OP0507";
    public const string PesalinkRegistrationValidate = "OP0508";
    public const string PesalinkRegistrationExecute = "OP0509";

    /// <summary>
    /// The two lookups, OP0669 and OP0670, come just before the GhIPSS transfer run that begins at
    /// OP0671.
    /// </summary>
    public const string GhiPSSBankLookup = "OP0669";
    public const string GhiPSSAccountVerification = "OP0670";
    public const string GhiPSSUpdateMobileNetworkOperator = "OP0850";

    public const string EstatementLists = "OP0311";
    public const string EstatementPdfData = "OP0312";

    /// <summary>
    /// List is OP0700, then detail and action are OP0702 and OP0703; no member here uses OP0701.
    /// </summary>
    public const string TransactionAuthorisationsList = "OP0700";
    public const string TransactionAuthorisationDetail = "OP0702";
    public const string TransactionAuthorisationAction = "OP0703";

    /// <summary>
    /// Five consecutive codes, OP0806 to OP0810, declared in numeric order.
    /// </summary>
    public const string OpenPurposeAccount = "OP0806";
    public const string TopupPurposeAccount = "OP0807";
    public const string ListAllPurposeAccount = "OP0808";
    public const string PurposeAccountDetails = "OP0809";
    public const string ClosePurposeAccount = "OP0810";

    public const string KycDetail = "OP0804";
    public const string EmployerList = "OP0461";

    public const string OTPManagementGetSettings = "OP0145";
    public const string OTPManagementUpdateSettings = "OP0146";

    /// <summary>
    /// OP0002 comes directly after Handshake OP0001 in number, though it is declared far from it.
    /// </summary>
    public const string ResetUserSession = "OP0002";

    /// <summary>
    /// The validate and execute pair OP0801 and OP0802 is separate from the favourites run OP1310
    /// to OP1313 below.
    /// </summary>
    public const string QRCodeValidate = "OP0801";
    public const string QRCodePaymentExecute = "OP0802";

    public const string QRAddNewFavourite = "OP1310";
    public const string QRFavouritesValidate = "OP1312";
    public const string QRPaymentExecute = "OP1313";
    public const string QRRetrieveFavouritesDetails = "OP01311";

    /// <summary>
    /// Proxy codes span OP1314 to OP1316, but ManageProxy (OP1314) is declared last.
    /// </summary>
    public const string ListRegisteredProxies = "OP1315";
    public const string ProxyCustomerDetails = "OP1316";
    public const string ManageProxy = "OP1314";
    
    public const string GetContactDetails = "OP0147";
    public const string UpdateContactDetails = "OP0148";

    public const string NoticeOfPayment = "OP0313";

    public const string CASAAccountFeatures = "OP0805";

    /// <summary>
    /// Card operations run OP0150 to OP0155, while DefaultAccountFeatures in the same block is
    /// OP1320, a different range.
    /// </summary>
    public const string DebitCardList = "OP0150";
    public const string DebitCardInitialise = "OP0151";
    public const string DebitCardExecute = "OP0152";
    public const string DebitCardResetPinExecute = "OP0153";
    public const string DebitCardLimitInitialise = "OP0154";
    public const string DebitCardLimitExecute = "OP0155";
    public const string DefaultAccountFeatures = "OP1320";

    public const string TransactionLimitInitialise = "OP0480";
    public const string TransactionLimitExecute = "OP0481";

    /// <summary>
    /// The merchant codes OP3003 to OP3005 appear alongside OP0565 for receiving payment, a value
    /// from the transfer range.
    /// </summary>
    public const string MerchantManagementInitialize = "OP3003";
    public const string MerchantManagementAcceptTermsAndConditions = "OP03002";
    public const string MerchantManagementNewRegistration = "OP3004";
    public const string MerchantManagementUpdateCashier = "OP3005";
    public const string MerchantManagementReceivePayment = "OP0565";

    public const string QRCustomerAccounts = "OP03000";
    public const string QRCustomerGenerateQRCode = "OP03001";


    public const string NegotiatedRate = "OP0535";
    public const string OpenApplications = "OP0474";

    /// <summary>
    /// Visa-related codes are consecutive from OP1322 to OP1328, spread over three small groups.
    /// </summary>
    public const string Resolve = "OP1322";
    public const string VisaPayment = "OP1323";
    public const string VisaFxRate = "OP1324";

    public const string ResolveVisaCard = "OP1325";
    public const string UnmaskedNumberDebitCardList = "OP1326";

    public const string VisaAlias = "OP1327";
    public const string AliasDetails = "OP1328";
  }
}
