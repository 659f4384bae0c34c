/*
 * Maps a UserAuthorizationType to a fixed operation code string for each of three steps:
 * verification details, OTP verification and OTP confirmation. Each method is a switch over
 * Registration, ForgotPassword and ForgotUsername. Any unmatched value returns string.Empty
 * instead of throwing, so callers must handle an empty code. Within one flow the three codes are
 * consecutive; for example, Registration gives OP0115, OP0116 and OP0117.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization
{
    internal static class UserAuthorizationTypeOpcode
    {
        internal static string VerificationDetailsOpCode(UserAuthorizationType userAuthorizationType)
        {
            // Starting from string.Empty lets an unmatched type return empty without a default
            // branch.
            string opCode = string.Empty;

            switch (userAuthorizationType)
            {
                case UserAuthorizationType.Registration:
                    opCode = "OP0115";
                    break;
                case UserAuthorizationType.ForgotPassword:
                    opCode = "OP0122";
                    break;
                case UserAuthorizationType.ForgotUsername:
                    opCode = "OP0133";
                    break;
            }

            return opCode;
        }

        /// <summary>
        /// Uses the same switch shape as VerificationDetailsOpCode; for example, ForgotPassword
        /// yields OP0123 here against OP0122 there.
        /// </summary>
        internal static string VerficationOneTimePasswordOpCode(UserAuthorizationType userAuthorizationType)
        {
            string opCode = string.Empty;

            switch (userAuthorizationType)
            {
                case UserAuthorizationType.Registration:
                    opCode = "OP0116";
                    break;
                case UserAuthorizationType.ForgotPassword:
                    opCode = "OP0123";
                    break;
                case UserAuthorizationType.ForgotUsername:
                    opCode = "OP0134";
                    break;
            }

            return opCode;
        }

        /// <summary>
        /// Third step; ForgotUsername returns OP0135, after OP0133 and OP0134 from the two methods
        /// above, and unmatched types again return string.Empty.
        /// </summary>
        internal static string ConfirmOneTimePasswordOpCode(UserAuthorizationType userAuthorizationType)
        {
            string opCode = string.Empty;

            switch (userAuthorizationType)
            {
                case UserAuthorizationType.Registration:
                    opCode = "OP0117";
                    break;
                case UserAuthorizationType.ForgotPassword:
                    opCode = "OP0124";
                    break;
                case UserAuthorizationType.ForgotUsername:
                    opCode = "OP0135";
                    break;
            }

            return opCode;
        }
    }
}
