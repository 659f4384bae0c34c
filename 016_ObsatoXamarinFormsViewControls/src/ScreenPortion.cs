namespace Obsato.Xamarin.Forms.View.Controls
{
    /// <summary>
    /// How much of the screen's height a bottom sheet covers.
    /// </summary>
    public enum ScreenPortion
    {
        OneThird,
        TwoThirds,
        Full,

        /// <summary>
        /// The same portion as TwoThirds, under the name some callers use.
        /// </summary>
        TwoThird = TwoThirds
    }
}
