using Obsato.DotNetStandard.DataTypes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.Presentation
{
    /// <summary>
    /// The top of a success screen: a success image, the caption and the amount paid, with the
    /// screen's own summary view below. The summary keeps the screen's binding context.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContentViewSuccess : ContentView
    {
        public static readonly BindableProperty CaptionProperty = BindableProperty.Create(nameof(Caption), typeof(string), typeof(ContentViewSuccess));
        public static readonly BindableProperty AmountProperty = BindableProperty.Create(nameof(Amount), typeof(Money), typeof(ContentViewSuccess));
        public static readonly BindableProperty SummaryProperty = BindableProperty.Create(nameof(Summary), typeof(View), typeof(ContentViewSuccess));

        public string Caption
        {
            get => (string)GetValue(CaptionProperty);
            set => SetValue(CaptionProperty, value);
        }

        public Money Amount
        {
            get => (Money)GetValue(AmountProperty);
            set => SetValue(AmountProperty, value);
        }

        public View Summary
        {
            get => (View)GetValue(SummaryProperty);
            set => SetValue(SummaryProperty, value);
        }

        public ContentViewSuccess()
        {
            InitializeComponent();
        }
    }
}
