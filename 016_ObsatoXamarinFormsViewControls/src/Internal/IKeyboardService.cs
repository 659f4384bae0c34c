namespace Obsato.Xamarin.Forms.View.Controls.Internal
{
    /// <summary>
    /// The platform's soft keyboard. Each platform registers its implementation with the
    /// DependencyService.
    /// </summary>
    public interface IKeyboardService
    {
        void DismissKeyboard();
    }
}
