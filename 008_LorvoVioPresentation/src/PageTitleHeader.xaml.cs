/*
 * Two bindable string properties hold the header's title and subtitle. Each property only reads
 * and writes the bindable store, so a binding and a direct assignment reach the same value.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.Presentation
{
    /// <summary>
    /// A page's title in large type with a line of text under it.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageTitleHeader : ContentView
    {
        /// <summary>
        /// Neither property declares a default, so a title or subtitle that no one sets reads as
        /// null.
        /// </summary>
        public static readonly BindableProperty TitleHeaderLabelProperty = BindableProperty.Create(nameof(TitleHeaderLabel), typeof(string), typeof(PageTitleHeader));
        public static readonly BindableProperty SubTitleHeaderLabelProperty = BindableProperty.Create(nameof(SubTitleHeaderLabel), typeof(string), typeof(PageTitleHeader));

        public string TitleHeaderLabel
        {
            get => (string)GetValue(TitleHeaderLabelProperty);
            set => SetValue(TitleHeaderLabelProperty, value);
        }

        public string SubTitleHeaderLabel
        {
            get => (string)GetValue(SubTitleHeaderLabelProperty);
            set => SetValue(SubTitleHeaderLabelProperty, value);
        }

        /// <summary>
        /// Loads the compiled XAML layout; nothing else is set up here.
        /// </summary>
        public PageTitleHeader()
        {
            InitializeComponent();
        }
    }
}
