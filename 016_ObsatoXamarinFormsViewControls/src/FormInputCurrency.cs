using System;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.ViewModel.Input;
using Obsato.Xamarin.Forms.View.Controls.Internal.FormInput;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    /// <summary>
    /// A labelled amount input: the label above, the currency symbol and the amount in a bordered
    /// box, and the prompt below.
    /// Whatever is typed or bound is kept as an amount: only digits and the first decimal point
    /// stay (none with ExcludeDecimalPoint), the point in the current culture's form, and the
    /// Formatter, when set, formats the result further, e.g. to two decimal digits.
    /// </summary>
    public class FormInputCurrency : FormInputBase
    {
        private const string SymbolViewName = "Symbol";
        private const string ValueViewName = "Value";

        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(string), typeof(FormInputCurrency), null, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputCurrency)bindable).ShowAmount((string)newValue));

        public static readonly BindableProperty SymbolProperty =
            BindableProperty.Create(nameof(Symbol), typeof(string), typeof(FormInputCurrency), null,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputCurrency)bindable)._symbol.Text = (string)newValue);

        public static readonly BindableProperty ExcludeDecimalPointProperty =
            BindableProperty.Create(nameof(ExcludeDecimalPoint), typeof(bool), typeof(FormInputCurrency), false,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputCurrency)bindable).ShowAmount(((FormInputCurrency)bindable).Value));

        public static readonly BindableProperty FormatterProperty =
            BindableProperty.Create(nameof(Formatter), typeof(IFormInputFormatter), typeof(FormInputCurrency), null,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputCurrency)bindable).ShowAmount(((FormInputCurrency)bindable).Value));

        private readonly Label _symbol;
        private readonly FormInputEntry _entry;

        public FormInputCurrency()
        {
            LayoutTemplate.AddRow(new RowItemFullWidth(LabelPropertyName));
            LayoutTemplate.AddRow(new RowItemColumnCollection(true,
                new RowItemColumn(RowItemColumnWidthMode.Auto, RowItemColumnVariableHorizontalAlignment.Start, SymbolViewName),
                new RowItemColumn(RowItemColumnWidthMode.Fill, RowItemColumnVariableHorizontalAlignment.Center, ValueViewName)));
            LayoutTemplate.AddRow(new RowItemFullWidth(PromptPropertyName));

            _symbol = new Label { VerticalOptions = LayoutOptions.Center };
            ChildViews.SetView(SymbolViewName, _symbol);

            _entry = new FormInputEntry { Keyboard = Keyboard.Numeric };
            _entry.TextChanged += (sender, e) => ShowAmount(e.NewTextValue);
            _entry.Focused += (sender, e) => ShowState();
            _entry.Unfocused += (sender, e) => ShowState();
            ChildViews.SetView(ValueViewName, _entry);

            CreateBorders();
            FormInputVisualStates.Apply(this);
            ShowState();
        }

        /// <summary>
        /// The amount as text, e.g. "1234.50".
        /// </summary>
        public string Value
        {
            get => (string)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public string Symbol
        {
            get => (string)GetValue(SymbolProperty);
            set => SetValue(SymbolProperty, value);
        }

        public bool ExcludeDecimalPoint
        {
            get => (bool)GetValue(ExcludeDecimalPointProperty);
            set => SetValue(ExcludeDecimalPointProperty, value);
        }

        public IFormInputFormatter Formatter
        {
            get => (IFormInputFormatter)GetValue(FormatterProperty);
            set => SetValue(FormatterProperty, value);
        }

        protected override void OnTapped(object sender, EventArgs e)
        {
            _entry.Focus();
        }

        /// <summary>
        /// Both the entry and Value take the formatted amount. Each change comes back here once
        /// more, and formatting an amount again leaves it as it is, so the two settle.
        /// </summary>
        private void ShowAmount(string text)
        {
            var amount = MoneyInputFormatter.Format(text, ExcludeDecimalPoint);
            if (Formatter != null)
            {
                amount = Formatter.Format(amount);
            }

            _entry.Text = amount;
            Value = amount;
            ShowState();
        }

        private void ShowState()
        {
            var isActive = _entry.IsFocused || !string.IsNullOrEmpty(_entry.Text);
            DisplayChildrenForState(isActive ? STATE_ACTIVE : STATE_INACTIVE, _entry.IsFocused);
            ChangeVisualState();
        }
    }
}
