/*
 * Gives the payment, Pesalink and points-of-interest services step-named aliases of the operation
 * codes. Each alias is a const copied from an OperationCodes const, so callers take the value at
 * compile time and a code is changed only in OperationCodes. A service passes the alias to
 * RequestManager.SendRequest as its opCode, and SendRequest sends it to the endpoint as the opCde
 * form field.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway
{
  /// <summary>
  /// The operation codes that the payment, Pesalink and points-of-interest services send, named
  /// by code and step. Each one is the OperationCodes constant of the same code, so the two lists
  /// cannot drift apart.
  /// </summary>
  internal static class RequestOperationUrl
  {
    public const string OP0313_NoticeOfPayment = OperationCodes.NoticeOfPayment;
    /// <summary>
    /// Initiate, validate and execute are separate operations, each sent as its own request through
    /// SendRequest.
    /// </summary>
    public const string OP0503_PesalinkInitiateTransaction = OperationCodes.PesalinkTransactionInitiate;
    public const string OP0504_PesalinkTransactionValidate = OperationCodes.PesalinkTransactionValidate;
    public const string OP0505_PesalinkTransactionExecute = OperationCodes.PesalinkTransactionExecute;
    public const string OP0506_PesalinkMobileNumberVerify = OperationCodes.PesalinkTransactionMobileNumberVerify;
    public const string OP0507_IsRegisteredForPesaLinkGetAccounts = OperationCodes.PesalinkRegistrationAccounts;
    public const string OP0508_IsRegisteredForPesaLinkValidate = OperationCodes.PesalinkRegistrationValidate;
    public const string OP0509_IsRegisteredForPesaLinkExecute = OperationCodes.PesalinkRegistrationExecute;
    /// <summary>
    /// This alias carries the IsRegisteredForPesaLink name but takes the
    /// PesalinkMobileNumberInitiate code.
    /// </summary>
    public const string OP0514_IsRegisteredForPesaLinkInitiate = OperationCodes.PesalinkMobileNumberInitiate;
    public const string OP0600_ListBeneficiaries = OperationCodes.PaymentListBeneficiaries;
    public const string OP0601_ListPayemntDetails = OperationCodes.PaymentDetails;
    public const string OP0602_SubmitOneTime = OperationCodes.PaymentVerification;
    public const string OP0603_Confirm = OperationCodes.PaymentConfirm;
    public const string OP0605_ExistingJalmelioCardPaymentDetails = OperationCodes.PayCreditCardExistingJalmelioCardDetails;
    public const string OP0606_ExistingOwnCardPaymentDetails = OperationCodes.PayCreditCardExistingOwnCardDetails;
    public const string OP0607_QueryBillerForPaymentDetails = OperationCodes.PaymentRetrieveBillerDetails;
    public const string OP0631_ListBillers = OperationCodes.PaymentListBillers;
    public const string OP0632_SubmitOneTimeOnceOff = OperationCodes.PaymentSubmitOneTime;
    public const string OP0633_CardPaymentOnceOffDetailsEntry = OperationCodes.PayCreditCardOnceOffJalmelioCardDetails;
    public const string OP0634_CardPaymentOnceOffSaveJalmelioCard = OperationCodes.PayCreditCardOnceOffJalmelioCardSave;
    public const string OP0635_CardPaymentOnceOffVerifyJalmelioCard = OperationCodes.PayCreditCardOnceOffJalmelioCardValidate;
    /// <summary>
    /// Points of interest is sent to the geolocation service's URL from GeoLocationEnvironment,
    /// while every other operation here is sent to GatewayEnvironment's URL.
    /// </summary>
    public const string OP0800_PointOfInterest = OperationCodes.PointsOfInterest;
  }
}
