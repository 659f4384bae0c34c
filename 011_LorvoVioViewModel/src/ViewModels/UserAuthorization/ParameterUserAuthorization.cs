using LorvoVio.Presentation;
using UserAuthorisationModel = LorvoVio.Model.UserAuthorization.UserAuthorization;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization
{
    /// <summary>
    /// Carries one registration, password reset or username retrieval through its steps; each
    /// step reads the model and the step numbers from it, and later steps read the texts the
    /// earlier ones set.
    /// </summary>
    public class ParameterUserAuthorization
    {
        /// <summary>
        /// The page title every step of the flow shows.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// The flow reported to analytics when each step starts and when the flow ends.
        /// </summary>
        public Flow Flow { get; set; }

        public int TotalSteps { get; set; }

        /// <summary>
        /// The position of the verification step in the flow, shown as its progress.
        /// </summary>
        public int VerificationStep { get; set; }

        /// <summary>
        /// The position of the security questions step in the flow.
        /// </summary>
        public int SAQStep { get; set; }

        public string SuccessText1 { get; set; }
        public string SuccessText2 { get; set; }

        public UserAuthorisationModel UserAuthorisation { get; set; }
    }
}
