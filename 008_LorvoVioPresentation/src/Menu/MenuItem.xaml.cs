/*
 * A flyout menu entry that shows an icon and a title and, when clicked, runs a bound command with
 * a string parameter and then closes the flyout menu. Icon and title are copied into the ImageIcon
 * and TitleText children by change callbacks, while the command and parameter are only read at
 * click time.
 */
using System.Windows.Input;

using Xamarin.Forms;

namespace LorvoVio.Presentation.Menu
{
    public partial class MenuItem : ContentView
    {
        public static readonly BindableProperty MenuIconProperty = BindableProperty.Create(
            propertyName: "MenuIcon",
            returnType: typeof(ImageSource),
            declaringType: typeof(MenuItem),
            defaultValue: default(ImageSource),
            propertyChanged: OnIconChanged
        );

        public ImageSource MenuIcon
        {
            get { return (ImageSource)GetValue(MenuIconProperty); }

            set => SetValue(MenuIconProperty, value);
        }

        /// <summary>
        /// Casting null to ImageSource succeeds, so clearing MenuIcon also clears the displayed
        /// image.
        /// </summary>
        private static void OnIconChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is MenuItem accountCard)
            {
                accountCard.ImageIcon.Source = (ImageSource)newValue;
            }
        }

        public static readonly BindableProperty MenuTitleProperty = BindableProperty.Create(
            propertyName: "MenuTitle",
            returnType: typeof(string),
            declaringType: typeof(MenuItem),
            defaultValue: default(string),
            propertyChanged: OnMenuTitleChanged
        );

        public string MenuTitle
        {
            get { return (string)GetValue(MenuTitleProperty); }

            set => SetValue(MenuTitleProperty, value);
        }

        private static void OnMenuTitleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is MenuItem accountCard)
            {
                accountCard.TitleText.Text = (string)newValue;
            }
        }

        /// <summary>
        /// No change callback: the current value is looked up each time the item is clicked.
        /// </summary>
        public static readonly BindableProperty MenuActionProperty = BindableProperty.Create(
            propertyName: "MenuAction",
            returnType: typeof(ICommand),
            declaringType: typeof(MenuItem),
            defaultValue: default(ICommand)
        );

        public ICommand MenuAction
        {
            get { return (ICommand)GetValue(MenuActionProperty); }
            set => SetValue(MenuActionProperty, value);
        }

        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
            propertyName: "CommandParameter",
            returnType: typeof(string),
            declaringType: typeof(MenuItem),
            defaultValue: default(string)
        );

        public string CommandParameter
        {
            get { return (string)GetValue(CommandParameterProperty); }
            set => SetValue(CommandParameterProperty, value);
        }

        public MenuItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The command runs first, and the flyout is then closed whether or not the command ran.
        /// </summary>
        private void OnItemClicked(object sender, System.EventArgs eventArgs)
        {
            // The same CommandParameter is passed to CanExecute and Execute; a null MenuAction or
            // a false CanExecute skips the command.
            if (MenuAction != null && MenuAction.CanExecute(CommandParameter))
            {
                MenuAction.Execute(CommandParameter);
            }
            // Covers the flyout being the main page itself or the current page inside a
            // NavigationPage; with any other arrangement nothing is closed.
            if (Application.Current.MainPage is FlyoutPage flyoutPage)
            {
                flyoutPage.IsPresented = false;
            }
            else if (Application.Current.MainPage is NavigationPage navigationPage && navigationPage.CurrentPage is FlyoutPage flyout)
            {
                flyout.IsPresented = false;
            }
        }
    }
}
