namespace LorvoVio.ViewModel.Shared.ViewModels.DebitCard
{
    /// <summary>
    /// A list of all debit card operations that the agent is able to perform.
    /// </summary>
    public enum DebitCardOperation
    {
        /// <summary>
        /// None is the first member, so a defaulted DebitCardOperation means no operation has been
        /// chosen.
        /// </summary>
        None,
        Freeze,
        Replace,
        ResetPin,
        CardLimit,
        Activate,
        Order,
        Suspend,
        Unsuspend,
        AddToDigitalWallet,
        RemoveFromDigitalWallet
    }
}
