namespace LorvoVio.Model
{
    /// <summary>
    /// The channel a past transaction was started from, when it was not this app. None when the
    /// gateway names none.
    /// </summary>
    public enum ModeOfInitiation
    {
        None,

        Ussd
    }
}
