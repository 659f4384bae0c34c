/*
 * Holds a default QR payment account as four string values, each freely readable and writable;
 * nothing checks or converts them, so null stays null.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay
{
    public class DefaultQRAccount
    {
        #region -- Properties Region --
        public string AccountNumber
        {
            get;
            set;
        }

        public string BranchCode
        {
            get;
            set;
        }

        public string CustomerId
        {
            get;
            set;
        }

        public string DefaultFlag
        {
            get;
            set;
        }
        #endregion

        #region -- Constructors Region --
        /// <summary>
        /// Leaves every property null until the caller sets it.
        /// </summary>
        public DefaultQRAccount()
        {
        }
        #endregion
    }
}
