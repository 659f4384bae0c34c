/*
 * Holds the state of a user authorization flow and moves it through gateway calls. Each async
 * method builds a request object, resolves IUserAuthorization (or IInquiry for branches) from a
 * dependency container, awaits the call, and stores parts of the response in properties such as
 * OneTimePassword, LoginName, SecurityQuestions or TransactionMessage. SetAccountHolderDetails
 * must run before either VerifyDetails overload, since the shared request builder reads the
 * identification fields it sets. Most calls also pass UserAuthorizationType, cast to the gateway's
 * enum, so the server knows which flow the step belongs to.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Customisation;
using LorvoVio.Model.Internals;
using SecurityQuestion = LorvoVio.Model.UserAuthorization.SecurityQuestion;
using GatewayUserAuthorizationType = Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization.UserAuthorizationType;

namespace LorvoVio.Model.UserAuthorization
{
    /// <summary>
    /// Carries one user's progress through an authorization flow; its properties are filled by the
    /// async steps and read by callers between them.
    /// </summary>
    public class UserAuthorization
    {
        /// <summary>
        /// Derived, not stored: it is true exactly while OneTimePassword holds an object, which
        /// VerifyOneTimePassword and ResendOneTimePassword set.
        /// </summary>
        public bool RequireOneTimePassword => OneTimePassword != null;
        public OneTimePassword OneTimePassword { get; protected set; }
        public List<string> DebitCardRandomDigits { get; protected set; }
        public List<BankBranch> Branches { get; protected set; }
        /// <summary>
        /// Cast to the gateway's UserAuthorizationType on each call; an enum cast converts by
        /// underlying value, so the two enums' members must line up by number.
        /// </summary>
        public UserAuthorizationType UserAuthorizationType { get; set; }
        public AccountPortfolioType AccountPortfolioType { get; set; }
        public List<SecurityQuestion> SecurityQuestions { get; set; } = null;
        public string LoginName { get; set; }
        public string TransactionMessage { get; set; }

        /// <summary>
        /// These three are written only by SetAccountHolderDetails and read only by
        /// CreateAndInitialiseVerifyDetailsRequest; if never set, DateOfBirth stays at
        /// default(DateTime).
        /// </summary>
        protected AccountHolderIdentificationType IdentificationType { get; set; }
        protected string IdentificationValue { get; set; }
        protected DateTime DateOfBirth { get; set; }

        public UserAuthorization(UserAuthorizationType securityType) => UserAuthorizationType = securityType;

        /// <summary>
        /// Credit card variant: the shared identification fields plus the card number, tagged with
        /// the "CRD" card type.
        /// </summary>
        public async Task VerifyDetails(string creditCardNumber)
        {
            VerifyAccountDetailsRequest verifyAccountDetailsRequest = CreateAndInitialiseVerifyDetailsRequest();
            AddCreditCardToVerifyAccountDetailsRequest(verifyAccountDetailsRequest, creditCardNumber);

            var response = await StateGatewayClient.DependencyContainer
                .Resolve<IUserAuthorization>()
                .VerifyAccountDetails(verifyAccountDetailsRequest, (GatewayUserAuthorizationType)UserAuthorizationType);
        }

        /// <summary>
        /// Account variant: the identification fields plus account number, optional debit card
        /// details and an optional branch code, tagged "ACC".
        /// </summary>
        public async Task VerifyDetails(string accountNumber, string debitCardDigits, string debitCardExpiry, string debitCardVerificationValue, string branchCode = null)
        {
            VerifyAccountDetailsRequest verifyAccountDetailsRequest = CreateAndInitialiseVerifyDetailsRequest();
            AddAccountToVerifyAccountDetailsRequest(verifyAccountDetailsRequest, accountNumber, debitCardDigits, debitCardExpiry, debitCardVerificationValue, branchCode);

            var response = await StateGatewayClient.DependencyContainer
                .Resolve<IUserAuthorization>()
                .VerifyAccountDetails(verifyAccountDetailsRequest, (GatewayUserAuthorizationType)UserAuthorizationType);
        }

        public void SetAccountHolderDetails(AccountHolderIdentificationType idType, string idNum, DateTime dateOfBirth)
        {
            IdentificationType = idType;
            IdentificationValue = idNum;
            DateOfBirth = dateOfBirth;
        }

        public async Task VerifyOneTimePassword()
        {
            // Cleared before the call, so a response of any other type, or a thrown call, leaves
            // RequireOneTimePassword false instead of keeping a stale passcode.
            OneTimePassword = null;

            var request = new VerifyOneTimePasswordRequest(){ IsRvmp = "Y" };

            GatewayClientResponse<VerifyOneTimePasswordResponse> response = await StateGatewayClient.DependencyContainer
                .Resolve<IUserAuthorization>()
                .VerifyOneTimePasswordDetails(request, (GatewayUserAuthorizationType)UserAuthorizationType);

            // The passcode answers of the three flows build a OneTimePassword, so
            // RequireOneTimePassword turns true only for those three response types.
            if (response.GatewayClientResponseType == GatewayClientResponseType.RegistrationOneTimePassword || 
                response.GatewayClientResponseType == GatewayClientResponseType.ForgotPasswordOneTimePassword ||
                response.GatewayClientResponseType == GatewayClientResponseType.ForgotUsernameOneTimePassword)
            {
                OneTimePassword = new OneTimePassword();
                OneTimePassword.PopulateFromResponse(response.Content);
            }
        }

        public async Task ConfirmOneTimePassword(string oneTimePassword)
        {
            var request = new OneTimePasswordRequest() { Otp = oneTimePassword };

            var response = await StateGatewayClient.DependencyContainer
                .Resolve<IUserAuthorization>()
                .SubmitOneTimePassword(request, (GatewayUserAuthorizationType)UserAuthorizationType);
        }

        /// <summary>
        /// Unlike ConfirmOneTimePassword, this call takes no authorization type; LoginName keeps
        /// its earlier value when the response has no content.
        /// </summary>
        public async Task ConfirmOneTimePasswordForgotUsername(string oneTimePassword)
        {
            var request = new OneTimePasswordRequest() { Otp = oneTimePassword };

            var response = await StateGatewayClient.DependencyContainer
                                                   .Resolve<IUserAuthorization>()
                                                   .SubmitOneTimePasswordForgotUsername(request);

            if (response.Content != null)
            {
                LoginName = response.Content.LoginName;
            }
        }

        public async Task ResendOneTimePassword()
        {
            var request = new ResendOneTimePasswordRequest() { IsRvmp = "Y" };

            var response = await StateGatewayClient.DependencyContainer
                .Resolve<IUserAuthorization>()
                .ResendOneTimePassword(request, (GatewayUserAuthorizationType)UserAuthorizationType);

            // Unlike VerifyOneTimePassword, no response type is checked here: a new
            // OneTimePassword is built from whatever content comes back.
            OneTimePassword = new OneTimePassword();
            OneTimePassword.PopulateFromResponse(response.Content);
        }

        /// <summary>
        /// Fetches branches from the IInquiry service on the StateModel container and keeps them,
        /// so later calls reuse the list.
        /// </summary>
        public async Task ListBranches()
        {
            // Fetches only when the IsNullOrEmpty check passes, so a list filled earlier is not
            // requested again.
            if (Branches.IsNullOrEmpty())
            {
                GatewayClientResponse<BankBranchListResponse> response = await StateModel.DependencyInjectionContainer
                    .Resolve<IInquiry>()
                    .ObsatoBranchList();

                Branches = BankBranch.PopulateFromResponse(response.Content.BrnLst);
            }
        }

        public async Task GetDebitCardRandomDigits()
        {
            // Same reuse pattern as ListBranches: the positions are requested once and kept until
            // the list is emptied or replaced.
            if (DebitCardRandomDigits.IsNullOrEmpty())
            {
                GatewayClientResponse<GetDebitCardRandomDigitsResponse> response = await StateModel.DependencyInjectionContainer
                                                                                                   .Resolve<IUserAuthorization>()
                                                                                                   .GetDebitCardRandomDigits();

                // The four positions are kept in order, Position1 at index 0 through Position4 at
                // index 3.
                var debitCardRandomDigits = new List<string>()
                {
                    response.Content.Position1,
                    response.Content.Position2,
                    response.Content.Position3,
                    response.Content.Position4
                };

				DebitCardRandomDigits = debitCardRandomDigits;
            }
        }

        public async Task CheckUsername(string username)
        {
            var request = new CheckUsernameRequest() { UserNm = username };
            var response = await StateGatewayClient.DependencyContainer.Resolve<IUserAuthorization>().CheckUsername(request);
        }

        public async Task SetPassword(string username, string password)
        {
            var request = new SetPasswordRequest() { UserNm = username, Pwd = password };

            var response = await StateGatewayClient.DependencyContainer
                                                   .Resolve<IUserAuthorization>()
                                                   .SetPassword(request);

            // The null-conditional makes TransactionMessage null when the response carries no
            // content, overwriting any earlier message.
            TransactionMessage = response.Content?.TxnMsg;

            // SecurityQuestions is replaced only when the response carries a non-empty question
            // list; otherwise the previous value stays.
            if (response.Content != null && !response.Content.RegisterationQuestionModelList.IsNullOrEmpty())
            {
                SecurityQuestions = SecurityQuestion.FromResponse(response.Content.RegisterationQuestionModelList);
            }
        }

        public async Task ResetPassword(string oldPassword, string newPassword)
        {
            var request = new ResetPasswordRequest() { OldPassword = oldPassword, NewPassword = newPassword};

            var response = await StateGatewayClient.DependencyContainer
                                                   .Resolve<IUserAuthorization>()
                                                   .ResetPassword(request);
        }

        public async Task SetSecurityQuestionsAnswers(string sqaString)
        {
            var request = new SetSecurityQuestionsAnswersRequest() { secQuesAns = sqaString };

            var response = await StateGatewayClient.DependencyContainer.Resolve<IUserAuthorization>().SetSecurityQuestionsAnswers(request);

            // Overwrites TransactionMessage with the server's message for this step.
            TransactionMessage = response.Content.TxnMsg;
        }

        public async Task CreatePassword(string password)
        {
            var request = new CreatePasswordRequest() { Password = password };

            var response = await StateGatewayClient.DependencyContainer
                                                   .Resolve<IUserAuthorization>()
                                                   .CreatePasswordAsync(request);

            TransactionMessage = response.Content.TxnMsg;
        }

        /// <summary>
        /// Makes no gateway call; it only wraps the exception in an AuthorizationResult for the
        /// caller.
        /// </summary>
        public AuthorizationResult Cancel(Exception exception)
        {
            return new AuthorizationResult(exception);
        }

        /// <summary>
        /// Builds the base request from the stored identification fields; both VerifyDetails
        /// overloads start here and then add their own card or account data.
        /// </summary>
        protected VerifyAccountDetailsRequest CreateAndInitialiseVerifyDetailsRequest() =>
                                                             new VerifyAccountDetailsRequest
                                                             {
                                                                 IdTyp = GatewayDataConversionsFromModel.FromAccountHolderIdentification(IdentificationType),
                                                                 IdNum = IdentificationValue,
                                                                 DateOfBirth = GatewayDataConversionsFromModel.ToDateString(DateOfBirth),
                                                             };

        protected void AddCreditCardToVerifyAccountDetailsRequest(VerifyAccountDetailsRequest request, string creditCardNumber)
        {
            // The card type tag tells the gateway that CardNum holds a credit card number rather
            // than an account number.
            request.CardTyp = "CRD";
            request.CardNum = creditCardNumber;
        }

        protected void AddAccountToVerifyAccountDetailsRequest(VerifyAccountDetailsRequest request, string accountNumber, string debitCardDigits, string debitCardExpiry, string debitCardVerificationValue, string branchCode)
        {
            // "ACC" marks CardNum as an account number, which the debit card fields below go with.
            request.CardTyp = "ACC";
            request.CardNum = accountNumber;

            // Only the first four characters are used, one per field; "4821" gives "4", "8", "2",
            // "1". A non-empty string shorter than four characters throws
            // IndexOutOfRangeException.
            if (!string.IsNullOrEmpty(debitCardDigits))
            {
                request.DebtCardDigit1 = debitCardDigits[0].ToString();
                request.DebtCardDigit2 = debitCardDigits[1].ToString();
                request.DebtCardDigit3 = debitCardDigits[2].ToString();
                request.DebtCardDigit4 = debitCardDigits[3].ToString();
            }

            // Expiry is converted only when given; otherwise DebtCardExpDt is left unassigned.
            if (!string.IsNullOrEmpty(debitCardExpiry))
            {
                request.DebtCardExpDt = GatewayDataConversionsFromModel.ToDateString(debitCardExpiry);
            }

            // CVV and branch code are copied as passed, so null reaches the request unchanged when
            // the caller omits them.
            request.DebtCardCvv = debitCardVerificationValue;
            request.BrchCd = branchCode;

            // Only a Business portfolio sends "CORPORATE"; every other portfolio type sends a null
            // UserType.
            request.UserType = (AccountPortfolioType == AccountPortfolioType.Business) ? "CORPORATE" : null;
        }
    }
}
