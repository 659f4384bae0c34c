using System;
using Obsato.Xamarin.Forms.View.Controls.Internal.FormInput;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    /// <summary>
    /// A labelled date input: the label above, the date and the Icon in a bordered box, and the
    /// prompt below. A tap opens the platform's date picker at the value, or at DefaultValue while
    /// there is none, within MinimumDate and MaximumDate. Value stays null until a date is picked,
    /// and clearing the picker sets it back to null.
    /// </summary>
    public class FormInputDatePicker : FormInputBase
    {
        private const string ValueViewName = "Value";
        private const string PickerViewName = "Picker";
        private const string IconViewName = "Icon";

        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(DateTime?), typeof(FormInputDatePicker), null, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputDatePicker)bindable).ShowValue());

        public static readonly BindableProperty DefaultValueProperty =
            BindableProperty.Create(nameof(DefaultValue), typeof(DateTime), typeof(FormInputDatePicker), DateTime.Today);

        public static readonly BindableProperty MinimumDateProperty =
            BindableProperty.Create(nameof(MinimumDate), typeof(DateTime), typeof(FormInputDatePicker), new DateTime(1900, 1, 1),
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputDatePicker)bindable)._picker.MinimumDate = (DateTime)newValue);

        public static readonly BindableProperty MaximumDateProperty =
            BindableProperty.Create(nameof(MaximumDate), typeof(DateTime), typeof(FormInputDatePicker), new DateTime(2100, 12, 31),
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputDatePicker)bindable)._picker.MaximumDate = (DateTime)newValue);

        public static readonly BindableProperty IconProperty =
            BindableProperty.Create(nameof(Icon), typeof(string), typeof(FormInputDatePicker), null,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputDatePicker)bindable)._icon.Source = string.IsNullOrEmpty((string)newValue) ? null : ImageSource.FromFile((string)newValue));

        private readonly Label _value;
        private readonly DatePickerEntry _picker;
        private readonly Image _icon;

        public FormInputDatePicker()
        {
            LayoutTemplate.AddRow(new RowItemFullWidth(LabelPropertyName));
            LayoutTemplate.AddRow(new RowItemColumnCollection(true,
                new RowItemColumn(RowItemColumnWidthMode.Fill, RowItemColumnVariableHorizontalAlignment.Center, ValueViewName, PickerViewName),
                new RowItemColumn(RowItemColumnWidthMode.Auto, RowItemColumnVariableHorizontalAlignment.End, IconViewName)));
            LayoutTemplate.AddRow(new RowItemFullWidth(PromptPropertyName));

            _value = new Label { VerticalOptions = LayoutOptions.Center, MinimumHeightRequest = 24 };
            ChildViews.SetView(ValueViewName, _value);

            // The picker sits under the shown date, invisible, so that a tap can open it.
            _picker = new DatePickerEntry { Opacity = 0 };
            _picker.DateSelected += (sender, e) => Value = e.NewDate;
            _picker.Unfocused += OnPickerClosed;
            _picker.ClearDate += (sender, e) => Value = null;
            ChildViews.SetView(PickerViewName, _picker);

            _icon = new Image { WidthRequest = 24, HeightRequest = 24, VerticalOptions = LayoutOptions.Center };
            ChildViews.SetView(IconViewName, _icon);

            CreateBorders();
            FormInputVisualStates.Apply(this);
            ShowValue();
        }

        public DateTime? Value
        {
            get => (DateTime?)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// The date the picker opens at while there is no value.
        /// </summary>
        public DateTime DefaultValue
        {
            get => (DateTime)GetValue(DefaultValueProperty);
            set => SetValue(DefaultValueProperty, value);
        }

        public DateTime MinimumDate
        {
            get => (DateTime)GetValue(MinimumDateProperty);
            set => SetValue(MinimumDateProperty, value);
        }

        public DateTime MaximumDate
        {
            get => (DateTime)GetValue(MaximumDateProperty);
            set => SetValue(MaximumDateProperty, value);
        }

        /// <summary>
        /// The name of the image at the end of the box.
        /// </summary>
        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        protected override void OnTapped(object sender, EventArgs e)
        {
            var date = Value ?? DefaultValue;
            _picker.Date = date < MinimumDate ? MinimumDate : date > MaximumDate ? MaximumDate : date;
            _picker.Focus();
            ShowValue();
        }

        /// <summary>
        /// A picker closed on the date it opened at raises no DateSelected; that date is taken
        /// as picked too.
        /// </summary>
        private void OnPickerClosed(object sender, FocusEventArgs e)
        {
            if (Value == null)
            {
                Value = _picker.Date;
            }

            ShowValue();
        }

        private void ShowValue()
        {
            _value.Text = Value?.ToString("d");
            DisplayChildrenForState(Value == null ? STATE_INACTIVE : STATE_ACTIVE, _picker.IsFocused);
            ChangeVisualState();
        }
    }
}
