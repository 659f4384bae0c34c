namespace LorvoVio.ViewModel.ViewModels.OtpManagement
{
    /// <summary>
    /// The customer's one-time password settings, read when the page opens and changed by its
    /// update.
    /// </summary>
    public class ParameterOtpManagement
    {
        internal Model.OtpManagement.OtpManagement OtpManagement { get; }

        public ParameterOtpManagement(Model.OtpManagement.OtpManagement otpManagement)
        {
            OtpManagement = otpManagement;
        }
    }
}
