/*
 * Code-behind for a XAML banner that holds only three bindable properties and no logic. Nothing in
 * this class invokes OnSelectCommand, so the tap handling declared in the markup is what calls it.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.Presentation
{
    /// <summary>
    /// A tappable banner with a message and a line of description; a tap anywhere on it runs
    /// OnSelectCommand.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContentViewNavigationBanner : ContentView
    {
        /// <summary>
        /// The two text properties have no change callbacks and default to null. The markup reads
        /// them through its own bindings.
        /// </summary>
        public static readonly BindableProperty MessageLabelProperty = BindableProperty.Create(nameof(MessageLabel), typeof(string), typeof(ContentViewNavigationBanner));
        public static readonly BindableProperty DescriptionMessageLabelProperty = BindableProperty.Create(nameof(DescriptionMessageLabel), typeof(string), typeof(ContentViewNavigationBanner));
        /// <summary>
        /// Stored like any other bindable value, so a page can bind a view-model command to it. It
        /// is not executed anywhere in this class.
        /// </summary>
        public static readonly BindableProperty OnSelectCommandProperty = BindableProperty.Create(nameof(OnSelectCommand), typeof(ICommand), typeof(ContentViewNavigationBanner));

        public string MessageLabel
        {
            get => (string)GetValue(MessageLabelProperty);
            set => SetValue(MessageLabelProperty, value);
        }

        public string DescriptionMessageLabel
        {
            get => (string)GetValue(DescriptionMessageLabelProperty);
            set => SetValue(DescriptionMessageLabelProperty, value);
        }

        public ICommand OnSelectCommand
        {
            get => (ICommand)GetValue(OnSelectCommandProperty);
            set => SetValue(OnSelectCommandProperty, value);
        }

        public ContentViewNavigationBanner()
        {
            // Loads the XAML, where the labels and the tap recogniser are declared.
            InitializeComponent();
        }
    }
}
