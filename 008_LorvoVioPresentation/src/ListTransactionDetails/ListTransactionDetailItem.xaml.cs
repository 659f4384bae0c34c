/*
 * A labelled row control for transaction details: four bindable properties (label text, value
 * text, the value's horizontal layout and column spacing) each push their new value into a named
 * child element (Label, Value or Grid) through a static change callback. Because callbacks fire
 * only on real changes, the constructor applies the default layout and spacing to the children
 * itself. Setting the value's horizontal options also picks the text alignment, so an end-aligned
 * value reads right-aligned.
 */
using Xamarin.Forms;

namespace LorvoVio.Presentation.ListTransactionDetails
{
    public partial class ListTransactionDetailItem : ContentView
    {
        /// <summary>
        /// Defaults to two-way binding; a bound change reaches the visible Label only through
        /// OnLabelTextChanged.
        /// </summary>
        public static BindableProperty LabelTextProperty = BindableProperty.Create(
             propertyName: nameof(LabelText),
             returnType: typeof(string),
             declaringType: typeof(ListTransactionDetailItem),
             defaultValue: default(string),
             propertyChanged: OnLabelTextChanged,
             defaultBindingMode: BindingMode.TwoWay
         );

        public static BindableProperty ValueTextProperty = BindableProperty.Create(
            propertyName: nameof(ValueText),
            returnType: typeof(string),
            declaringType: typeof(ListTransactionDetailItem),
            defaultValue: default(string),
            propertyChanged: OnValueTextChanged,
            defaultBindingMode: BindingMode.TwoWay
        );

        /// <summary>
        /// The default of Start matches what the constructor applies directly to Value.
        /// </summary>
        public static BindableProperty ValueHorizontalOptionsProperty = BindableProperty.Create(
            propertyName: nameof(ValueHorizontalOptions),
            returnType: typeof(LayoutOptions),
            declaringType: typeof(ListTransactionDetailItem),
            defaultValue: LayoutOptions.Start,
            propertyChanged: OnValueHorizontalOptionsChanged,
            defaultBindingMode: BindingMode.TwoWay
        );

        public static BindableProperty ColumnSpacingProperty = BindableProperty.Create(
            propertyName: nameof(ColumnSpacing),
            returnType: typeof(double),
            declaringType: typeof(ListTransactionDetailItem),
            defaultValue: 0.0,
            propertyChanged: OnColumnSpacingChanged,
            defaultBindingMode: BindingMode.TwoWay
        );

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

        public double ColumnSpacing
        {
            get => (double)GetValue(ColumnSpacingProperty);
            set => SetValue(ColumnSpacingProperty, value);
        }

        public ListTransactionDetailItem()
        {
            InitializeComponent();
            // Assigning Start when the stored value is already Start is not a change, so
            // OnValueHorizontalOptionsChanged does not run and Value's options and text alignment
            // must be set here by hand.
            Value.HorizontalOptions = ValueHorizontalOptions = LayoutOptions.Start;
            Value.HorizontalTextAlignment = TextAlignment.Start;
            // The default of 0.0 likewise never triggers OnColumnSpacingChanged, so the Grid gets
            // its spacing copied in once here.
            Grid.ColumnSpacing = ColumnSpacing;
        }

        private static void OnLabelTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is ListTransactionDetailItem detailItem)
            {
                // A null newValue fails the pattern, so setting LabelText to null leaves the Label
                // showing its previous text.
                if (newValue is string value)
                {
                    detailItem.Label.Text = value;
                }
            }
        }

        private static void OnValueTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is ListTransactionDetailItem detailItem)
            {
                // As with the label, a null ValueText keeps the old text in Value.
                if (newValue is string value)
                {
                    detailItem.Value.Text = value;
                }
            }
        }

        private static void OnValueHorizontalOptionsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is ListTransactionDetailItem detailItem)
            {
                if (newValue is LayoutOptions value)
                {
                    detailItem.Value.HorizontalOptions = value;
                    // Only an End alignment right-aligns the text: EndAndExpand has Alignment End
                    // and gives TextAlignment.End, while Center, Fill or Start all fall back to
                    // TextAlignment.Start.
                    if (value.Alignment == LayoutAlignment.End)
                    {
                        detailItem.Value.HorizontalTextAlignment = TextAlignment.End;
                    }
                    else
                    {
                        detailItem.Value.HorizontalTextAlignment = TextAlignment.Start;
                    }
                }
            }
        }

        private static void OnColumnSpacingChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is ListTransactionDetailItem detailItem)
            {
                // The direct cast holds because the property is declared as double.
                detailItem.Grid.ColumnSpacing = (double)newValue;
            }
        }
    }
}
