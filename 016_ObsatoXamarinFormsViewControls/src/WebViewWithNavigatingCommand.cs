using System.Windows.Input;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    /// <summary>
    /// A web view that hands navigation to a command: a link the command accepts (CanExecute with
    /// the URL) runs the command with the URL instead of loading it.
    /// </summary>
    public class WebViewWithNavigatingCommand : WebView
    {
        public static readonly BindableProperty NavigatingCommandProperty =
            BindableProperty.Create(nameof(NavigatingCommand), typeof(ICommand), typeof(WebViewWithNavigatingCommand), null);

        public ICommand NavigatingCommand
        {
            get => (ICommand)GetValue(NavigatingCommandProperty);
            set => SetValue(NavigatingCommandProperty, value);
        }

        public WebViewWithNavigatingCommand()
        {
            Navigating += OnNavigating;
        }

        private void OnNavigating(object sender, WebNavigatingEventArgs e)
        {
            var command = NavigatingCommand;
            if (command != null && command.CanExecute(e.Url))
            {
                e.Cancel = true;
                command.Execute(e.Url);
            }
        }
    }
}
