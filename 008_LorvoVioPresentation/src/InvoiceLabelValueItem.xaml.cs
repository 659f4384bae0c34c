/*
 * A Xamarin.Forms view shows a label and a value side by side, with three bindable properties
 * whose change callbacks copy each new value into the named child elements Label and Value. The
 * value's horizontal layout option also decides its text alignment. The constructor sets the
 * layout only after InitializeComponent, which builds those children from the XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.Presentation
{
    public partial class InvoiceLabelValueItem : ContentView
    {
        public static BindableProperty LabelTextProperty =
            BindableProperty.Create(nameof(LabelText), typeof(string), typeof(InvoiceLabelValueItem), default(string), BindingMode.TwoWay, propertyChanged: OnLabelTextChanged);

        public static BindableProperty ValueTextProperty =
            BindableProperty.Create(nameof(ValueText), typeof(string), typeof(InvoiceLabelValueItem), default(string), BindingMode.TwoWay, propertyChanged: OnValueTextChanged);

        public static BindableProperty ValueHorizontalOptionsProperty =
            BindableProperty.Create(nameof(ValueHorizontalOptions), typeof(LayoutOptions), typeof(InvoiceLabelValueItem), LayoutOptions.Start, BindingMode.TwoWay, propertyChanged: OnValueHorizontalOptionsChanged);

        public string LabelText
        {
            get => (string)GetValue(LabelTextProperty);
            set => SetValue(LabelTextProperty, value);
        }

        public string ValueText
        {
            get => (string)GetValue(ValueTextProperty);
            set => SetValue(ValueTextProperty, value);
        }

        public LayoutOptions ValueHorizontalOptions
        {
            get => (LayoutOptions)GetValue(ValueHorizontalOptionsProperty);
            set => SetValue(ValueHorizontalOptionsProperty, value);
        }


        public InvoiceLabelValueItem()
        {
            InitializeComponent();

            // Start is also this property's default, so setting it may not raise the change
            // callback; Value's options and alignment are therefore set directly here.
            Value.HorizontalOptions = ValueHorizontalOptions = LayoutOptions.Start;
            Value.HorizontalTextAlignment = TextAlignment.Start;
        }

        static void OnLabelTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A new value that is not a string, including null, is ignored, so clearing LabelText
            // leaves the previous text on Label.
            if (bindable is InvoiceLabelValueItem control && newValue is string)
            {
                control.Label.Text = (string)newValue;
            }
        }

        static void OnValueTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // As with LabelText, a null ValueText leaves the old text showing in Value.
            if (bindable is InvoiceLabelValueItem control && newValue is string)
            {
                control.Value.Text = (string)newValue;
            }
        }

        static void OnValueHorizontalOptionsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is InvoiceLabelValueItem control && newValue is LayoutOptions)
            {
                LayoutOptions layoutOptions = (LayoutOptions)newValue;
                control.Value.HorizontalOptions = layoutOptions;
                // Only End right-aligns the text: for example, Center or Fill gives
                // TextAlignment.Start, while EndAndExpand, whose alignment is End, gives
                // TextAlignment.End.
                if (layoutOptions.Alignment == LayoutAlignment.End)
                {
                    control.Value.HorizontalTextAlignment = TextAlignment.End;
                }
                else
                {
                    control.Value.HorizontalTextAlignment = TextAlignment.Start;
                }
            }
        }
    }
}
