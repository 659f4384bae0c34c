namespace LorvoVio.Model.Pesalink
{
    /// <summary>
    /// This enum id used to set a state on the Pesalink Registration Onboarding Flow
    /// </summary>
    public enum PesalinkFlow
    {
        /// <summary>
        /// This registration fflow enables users to onboard onto the Pesalink Platform
        /// </summary>
        Registration,


        /// <summary>
        /// This DeRegistration flow, enables users stop pesalink registration
        /// </summary>
        DeRegistration
    }


    public enum PesalinkTransactionType
    {
        /// <summary>
        /// NotSet is the default, meaning no channel chosen.
        /// </summary>
        NotSet,


        Phone,


        Account
    }
}
