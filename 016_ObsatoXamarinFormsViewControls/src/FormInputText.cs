/*
 * Wraps a FormInputEntry in the form-input layout and keeps the entry text and Value in step in
 * both directions. Typing reaches Value through SetValueFromRenderer. A Value set from code
 * reaches the entry in ProcessValueChanged, which writes only on a difference so the two handlers
 * do not loop. Focus, text and value changes all end in ShowState, which picks the active or
 * inactive state. ShowRightAction keeps the right-action button, its icons and the password
 * masking consistent, using the properties and the _showsAlternate flag that clicks toggle.
 */
using System;
using System.Windows.Input;
using Obsato.Xamarin.Forms.View.Controls.Internal;
using Obsato.Xamarin.Forms.View.Controls.Internal.FormInput;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    /// <summary>
    /// A labelled text input: the label above, the entry in a bordered box with an optional action
    /// image at its end, and the prompt below.
    /// The right action runs RightActionCommand when one is set. Without a command, an input with
    /// a RightActionAlternateIcon toggles between its two icons, and a password input shows or hides
    /// its text with them.
    /// </summary>
    public class FormInputText : FormInputBase
    {
        private const string ValueViewName = "Value";
        private const string RightActionViewName = "RightAction";

        /// <summary>
        /// TwoWay, so typed text also updates a bound source.
        /// </summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(string), typeof(FormInputText), null, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputText)bindable).ProcessValueChanged());

        /// <summary>
        /// Placeholder and KeyboardType are copied straight onto the entry.
        /// </summary>
        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(FormInputText), null,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputText)bindable)._entry.Placeholder = (string)newValue);

        /// <summary>
        /// IsPassword does not mask the entry directly; ShowRightAction combines it with the toggle
        /// state.
        /// </summary>
        public static readonly BindableProperty IsPasswordProperty =
            BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(FormInputText), false,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputText)bindable).ShowRightAction());

        public static readonly BindableProperty KeyboardTypeProperty =
            BindableProperty.Create(nameof(KeyboardType), typeof(Keyboard), typeof(FormInputText), Keyboard.Default,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputText)bindable)._entry.Keyboard = (Keyboard)newValue);

        /// <summary>
        /// Run with the value when the user completes the entry (the keyboard's done key).
        /// </summary>
        public static readonly BindableProperty InputCompletedCommandProperty =
            BindableProperty.Create(nameof(InputCompletedCommand), typeof(ICommand), typeof(FormInputText), null);

        public static readonly BindableProperty RightActionIconProperty =
            BindableProperty.Create(nameof(RightActionIcon), typeof(string), typeof(FormInputText), null,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputText)bindable).ShowRightAction());

        public static readonly BindableProperty RightActionAlternateIconProperty =
            BindableProperty.Create(nameof(RightActionAlternateIcon), typeof(string), typeof(FormInputText), null,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputText)bindable).ShowRightAction());

        /// <summary>
        /// Run with the value when the user taps the right action.
        /// </summary>
        public static readonly BindableProperty RightActionCommandProperty =
            BindableProperty.Create(nameof(RightActionCommand), typeof(ICommand), typeof(FormInputText), null);

        private readonly FormInputEntry _entry;
        private readonly ImageButton _rightAction;
        /// <summary>
        /// True while the alternate icon shows. Only a click with no RightActionCommand and a set
        /// RightActionAlternateIcon flips it, and it keeps its value when those properties change.
        /// </summary>
        private bool _showsAlternate;

        public FormInputText()
        {
            LayoutTemplate.AddRow(new RowItemFullWidth(LabelPropertyName));
            LayoutTemplate.AddRow(new RowItemColumnCollection(true,
                new RowItemColumn(RowItemColumnWidthMode.Fill, RowItemColumnVariableHorizontalAlignment.Center, ValueViewName),
                new RowItemColumn(RowItemColumnWidthMode.Auto, RowItemColumnVariableHorizontalAlignment.End, RightActionViewName)));
            LayoutTemplate.AddRow(new RowItemFullWidth(PromptPropertyName));

            _entry = new FormInputEntry();
            // Set as the user's input, which keeps a one-way binding of Value in place.
            _entry.TextChanged += (sender, e) => ((IElementController)this).SetValueFromRenderer(ValueProperty, e.NewTextValue);
            // Focus changes alter the active state without any text change, so both focus events
            // redraw.
            _entry.Focused += (sender, e) => ShowState();
            _entry.Unfocused += (sender, e) => ShowState();
            _entry.Completed += OnCompleted;
            ChildViews.SetView(ValueViewName, _entry);

            // Hidden until RightActionIcon is set. The constructor does not call ShowRightAction
            // because the properties it reads start at defaults that already match this setup.
            _rightAction = new ImageButton { IsVisible = false, BackgroundColor = Color.Transparent, WidthRequest = 24, HeightRequest = 24, VerticalOptions = LayoutOptions.Center };
            _rightAction.Clicked += OnRightActionClicked;
            ChildViews.SetView(RightActionViewName, _rightAction);

            CreateBorders();
            FormInputVisualStates.Apply(this);
            // Applies the initial state, since a null default Value raises no callback.
            ShowState();
        }

        public string Value
        {
            get => (string)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public bool IsPassword
        {
            get => (bool)GetValue(IsPasswordProperty);
            set => SetValue(IsPasswordProperty, value);
        }

        public Keyboard KeyboardType
        {
            get => (Keyboard)GetValue(KeyboardTypeProperty);
            set => SetValue(KeyboardTypeProperty, value);
        }

        public ICommand InputCompletedCommand
        {
            get => (ICommand)GetValue(InputCompletedCommandProperty);
            set => SetValue(InputCompletedCommandProperty, value);
        }

        public string RightActionIcon
        {
            get => (string)GetValue(RightActionIconProperty);
            set => SetValue(RightActionIconProperty, value);
        }

        public string RightActionAlternateIcon
        {
            get => (string)GetValue(RightActionAlternateIconProperty);
            set => SetValue(RightActionAlternateIconProperty, value);
        }

        public ICommand RightActionCommand
        {
            get => (ICommand)GetValue(RightActionCommandProperty);
            set => SetValue(RightActionCommandProperty, value);
        }

        protected override void OnTapped(object sender, EventArgs e)
        {
            _entry.Focus();
        }

        private void ProcessValueChanged()
        {
            // Comparing first avoids writing the same text back, which would raise TextChanged
            // again.
            if (_entry.Text != Value)
            {
                _entry.Text = Value;
            }

            ShowState();
        }

        /// <summary>
        /// Active while the entry has focus or text.
        /// </summary>
        private void ShowState()
        {
            // Examples: focused and empty gives active; unfocused with "abc" gives active;
            // unfocused and empty gives inactive. The entry's focus is also passed on as the
            // second argument.
            var isActive = _entry.IsFocused || !string.IsNullOrEmpty(_entry.Text);
            DisplayChildrenForState(isActive ? STATE_ACTIVE : STATE_INACTIVE, _entry.IsFocused);
            ChangeVisualState();
        }

        /// <summary>
        /// The alternate icon stands for the shown password, so the entry hides its text unless the
        /// alternate is showing.
        /// </summary>
        private void ShowRightAction()
        {
            // Visibility follows RightActionIcon alone, so an alternate icon without a main icon
            // stays hidden.
            _rightAction.IsVisible = !string.IsNullOrEmpty(RightActionIcon);
            var icon = _showsAlternate ? RightActionAlternateIcon : RightActionIcon;
            _rightAction.Source = string.IsNullOrEmpty(icon) ? null : ImageSource.FromFile(icon);
            // Example with IsPassword true and both icons set: at first the main icon shows and
            // the text is masked. A click shows the alternate icon and the text, and another click
            // masks it again. With IsPassword false, clicks only swap the icons.
            _entry.IsPassword = IsPassword && !_showsAlternate;
        }

        private void OnRightActionClicked(object sender, EventArgs e)
        {
            // A set command takes precedence: while one is set, clicks never toggle the icons,
            // even when CanExecute returns false.
            if (RightActionCommand != null)
            {
                if (RightActionCommand.CanExecute(Value))
                {
                    RightActionCommand.Execute(Value);
                }
            }
            else if (!string.IsNullOrEmpty(RightActionAlternateIcon))
            {
                _showsAlternate = !_showsAlternate;
                ShowRightAction();
            }
        }

        private void OnCompleted(object sender, EventArgs e)
        {
            // The keyboard is dismissed through a platform IKeyboardService. If none is
            // registered, Get returns null, the step is skipped and the command still runs.
            DependencyService.Get<IKeyboardService>()?.DismissKeyboard();
            if (InputCompletedCommand != null && InputCompletedCommand.CanExecute(Value))
            {
                InputCompletedCommand.Execute(Value);
            }
        }
    }
}
