/*
 * A content view that shows a bindable EmptyText string in emptyTextLabel, pushing each new value
 * through a static change callback that forwards to the instance.
 */
using Xamarin.Forms;

namespace LorvoVio.View.Shared.BankCard
{
    public partial class EmptyBankCardListView : ContentView
    {
        public static BindableProperty EmptyTextProperty =
            BindableProperty.Create(nameof(EmptyText), typeof(string), typeof(EmptyBankCardListView), default(string), BindingMode.OneWay, null, OnEmptyTextPropertyChanged);

        public string EmptyText
        {
            get => (string)GetValue(EmptyTextProperty);
            set => SetValue(EmptyTextProperty, value);
        }

        /// <summary>
        /// Static because BindableProperty.Create takes a static delegate; the type check skips any
        /// bindable that is not this view.
        /// </summary>
        private static void OnEmptyTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is EmptyBankCardListView view)
            {
                view.UpdateEmptyText();
            }
        }

        public EmptyBankCardListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the current EmptyText, including null, straight onto the label.
        /// </summary>
        private void UpdateEmptyText()
        {
            emptyTextLabel.Text = EmptyText;
        }
    }
}
