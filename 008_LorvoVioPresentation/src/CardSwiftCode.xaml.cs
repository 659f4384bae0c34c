/*
 * Code-behind for a XAML card that defines three string bindable properties with no change
 * callbacks. Nothing here copies their values onto controls, so whatever shows them has to come
 * from bindings in the markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.Presentation
{
    /// <summary>
    /// A bank found by its SWIFT code: the code, the bank's name and its address.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardSwiftCode : ContentView
    {
        /// <summary>
        /// All three default to null. A card left unbound therefore displays whatever the markup
        /// shows for a null value.
        /// </summary>
        public static readonly BindableProperty SwiftCodeProperty = BindableProperty.Create(nameof(SwiftCode), typeof(string), typeof(CardSwiftCode));
        public static readonly BindableProperty BankNameProperty = BindableProperty.Create(nameof(BankName), typeof(string), typeof(CardSwiftCode));
        public static readonly BindableProperty AddressProperty = BindableProperty.Create(nameof(Address), typeof(string), typeof(CardSwiftCode));

        public string SwiftCode
        {
            get => (string)GetValue(SwiftCodeProperty);
            set => SetValue(SwiftCodeProperty, value);
        }

        public string BankName
        {
            get => (string)GetValue(BankNameProperty);
            set => SetValue(BankNameProperty, value);
        }

        public string Address
        {
            get => (string)GetValue(AddressProperty);
            set => SetValue(AddressProperty, value);
        }

        public CardSwiftCode()
        {
            // Builds the children declared in the XAML. Bindings in the markup to these properties
            // only take effect once this has run.
            InitializeComponent();
        }
    }
}
