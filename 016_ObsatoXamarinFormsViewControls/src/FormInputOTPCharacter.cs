/*
 * Shows a row of ItemCount character boxes fed by one hidden FormInputEntry that holds the
 * keyboard focus. Typing flows from the entry's TextChanged into Value and then into ShowValue.
 * ShowValue trims Value to ItemCount, keeps the entry text in step and redraws every box; its
 * checks stop the loop once the entry and Value agree. CreateBoxes rebuilds the layout, boxes and
 * entry on each ItemCount change, so _entry and _boxes are replaced rather than edited. Changes to
 * IsError, IsPassword and Placeholder only redraw through ShowValue.
 */
using System;
using System.Linq;
using Obsato.Xamarin.Forms.View.Controls.Internal.FormInput;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    /// <summary>
    /// A code input of ItemCount characters, one box each. The characters are typed into one
    /// entry that takes no more than ItemCount, and each box shows its character ("•" for a
    /// password). An empty box shows its part of Placeholder, whose parts are separated by "|".
    /// The boxes are red while in error.
    /// </summary>
    public class FormInputOTPCharacter : FormInputBase
    {
        private const string EntryViewName = "Entry";
        private const string CharacterViewNamePrefix = "Character";
        private const string PasswordCharacter = "\u2022";

        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(string), typeof(FormInputOTPCharacter), null, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputOTPCharacter)bindable).ShowValue());

        /// <summary>
        /// Defaults to 4. Each change rebuilds all the boxes and the entry through CreateBoxes.
        /// </summary>
        public static readonly BindableProperty ItemCountProperty =
            BindableProperty.Create(nameof(ItemCount), typeof(int), typeof(FormInputOTPCharacter), 4,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputOTPCharacter)bindable).CreateBoxes());

        public static readonly BindableProperty IsPasswordProperty =
            BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(FormInputOTPCharacter), false,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputOTPCharacter)bindable).ShowValue());

        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(FormInputOTPCharacter), null,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputOTPCharacter)bindable).ShowValue());

        private FormInputEntry _entry;
        /// <summary>
        /// Empty until CreateBoxes fills it with one frame per character.
        /// </summary>
        private Frame[] _boxes = new Frame[0];

        public FormInputOTPCharacter()
        {
            // Builds the first set of boxes for the default count, since a default value does not
            // raise the ItemCount callback.
            CreateBoxes();
        }

        /// <summary>
        /// The characters typed, at most ItemCount of them.
        /// </summary>
        public string Value
        {
            get => (string)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public int ItemCount
        {
            get => (int)GetValue(ItemCountProperty);
            set => SetValue(ItemCountProperty, value);
        }

        public bool IsPassword
        {
            get => (bool)GetValue(IsPasswordProperty);
            set => SetValue(IsPasswordProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        protected override void OnTapped(object sender, EventArgs e)
        {
            // A tap focuses the hidden entry, so the keyboard opens and typing reaches Value.
            _entry.Focus();
        }

        protected override void ProcessIsErrorChanged()
        {
            base.ProcessIsErrorChanged();
            // Redraws the boxes so their borders switch between ErrorColor and RestingColor.
            ShowValue();
        }

        /// <summary>
        /// One row of equal boxes over the entry, which is invisible but takes the typing.
        /// </summary>
        private void CreateBoxes()
        {
            ResetView();
            // For ItemCount 4 the names are Character0 to Character3. Each gets a Fill column, so
            // the boxes share the width equally.
            var names = Enumerable.Range(0, ItemCount).Select(index => CharacterViewNamePrefix + index).ToArray();
            LayoutTemplate.AddRow(new RowItemColumnCollection(false,
                names.Select(name => new RowItemColumn(RowItemColumnWidthMode.Fill, RowItemColumnVariableHorizontalAlignment.Center, name)).ToArray()));
            LayoutTemplate.AddRow(new RowItemFullWidth(EntryViewName));

            _boxes = names.Select(name =>
            {
                // InputTransparent keeps the frame from taking the tap. The label inside is the
                // one ShowValue writes to.
                var box = new Frame
                {
                    HasShadow = false,
                    Padding = new Thickness(0, 12),
                    CornerRadius = 8,
                    InputTransparent = true,
                    Content = new Label { HorizontalTextAlignment = TextAlignment.Center }
                };
                ChildViews.SetView(name, box);
                return box;
            }).ToArray();

            // MaxLength stops typing past ItemCount. Opacity 0 and a height of 1 hide the entry
            // while it can still take focus and use the numeric keyboard.
            _entry = new FormInputEntry { MaxLength = ItemCount, Keyboard = Keyboard.Numeric, Opacity = 0, HeightRequest = 1 };
            _entry.TextChanged += (sender, e) => Value = e.NewTextValue;
            ChildViews.SetView(EntryViewName, _entry);
            ShowValue();
        }

        private void ShowValue()
        {
            var value = Value ?? string.Empty;
            // Trims a longer value set from code; for example, "12345" with ItemCount 4 becomes
            // "1234". Setting Value runs ShowValue again through the callback, so this pass
            // returns early.
            if (value.Length > ItemCount)
            {
                Value = value.Substring(0, ItemCount);
                return;
            }

            // Writing only when the text differs keeps TextChanged from firing back into Value
            // when the two already agree.
            if (_entry.Text != value)
            {
                _entry.Text = value;
            }

            // For example, Placeholder "A|B|C|D" with Value "1" shows "1" at full opacity, then
            // "B", "C" and "D" at 0.4. A box past the last part gets no text.
            var placeholders = (Placeholder ?? string.Empty).Split('|');
            for (var index = 0; index < _boxes.Length; index++)
            {
                var label = (Label)_boxes[index].Content;
                label.Text = index < value.Length
                    ? (IsPassword ? PasswordCharacter : value[index].ToString())
                    : (index < placeholders.Length ? placeholders[index] : null);
                label.Opacity = index < value.Length ? 1 : 0.4;
                _boxes[index].BorderColor = IsError ? FormInputVisualStates.ErrorColor : FormInputVisualStates.RestingColor;
            }

            DisplayChildrenForState(value.Length == 0 ? STATE_INACTIVE : STATE_ACTIVE, _entry.IsFocused);
        }
    }
}
