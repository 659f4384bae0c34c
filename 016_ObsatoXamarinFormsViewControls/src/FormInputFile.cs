/*
 * Shows a bordered file slot that switches between an empty look and a chosen-file look, based on
 * the string form of Value. The constructor lays out the rows, creates each child view and
 * registers it under a row name. It calls ShowValue only after that, so every propertyChanged
 * callback below can assume the views exist. Each change of Value goes through ShowValue, which
 * picks STATE_ACTIVE or STATE_INACTIVE and refreshes the visual state. Taps on the box and clicks
 * on the cancel button only forward to the two commands. Setting or clearing Value is left to the
 * commands' owners.
 */
using System;
using System.Windows.Input;
using Obsato.Xamarin.Forms.View.Controls.Internal.FormInput;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    /// <summary>
    /// A file upload input. Without a file, the bordered box shows the Icon and the Placeholder,
    /// and a tap runs SelectionCommand; with one (Value, its name) the box shows the name and a
    /// CancelIcon button that runs ResetCommand. Format (the accepted files) shows under the box,
    /// and the prompt under it only while IsPromptVisible.
    /// </summary>
    public class FormInputFile : FormInputBase
    {
        /// <summary>
        /// The layout rows and ChildViews.SetView must use the same strings to place a view, so a
        /// name changed in one place must be changed in both.
        /// </summary>
        private const string IconViewName = "Icon";
        private const string PlaceholderViewName = "Placeholder";
        private const string ValueViewName = "Value";
        private const string CancelViewName = "Cancel";
        private const string FormatViewName = "Format";

        /// <summary>
        /// Typed as object, so any value with a useful ToString can be bound; ShowValue reads only
        /// that string.
        /// </summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(object), typeof(FormInputFile), null,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputFile)bindable).ShowValue());

        /// <summary>
        /// The Placeholder and Format callbacks copy the text straight into their labels; a null
        /// clears the label.
        /// </summary>
        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(FormInputFile), null,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputFile)bindable)._placeholder.Text = (string)newValue);

        public static readonly BindableProperty FormatProperty =
            BindableProperty.Create(nameof(Format), typeof(string), typeof(FormInputFile), null,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputFile)bindable)._format.Text = (string)newValue);

        /// <summary>
        /// Icon and CancelIcon are file names, turned into image sources by ToImageSource.
        /// </summary>
        public static readonly BindableProperty IconProperty =
            BindableProperty.Create(nameof(Icon), typeof(string), typeof(FormInputFile), null,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputFile)bindable)._icon.Source = ToImageSource((string)newValue));

        public static readonly BindableProperty CancelIconProperty =
            BindableProperty.Create(nameof(CancelIcon), typeof(string), typeof(FormInputFile), null,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputFile)bindable)._cancel.Source = ToImageSource((string)newValue));

        /// <summary>
        /// The two commands have no callbacks. They are read when a tap or click happens, so a
        /// replaced command takes effect on the next tap.
        /// </summary>
        public static readonly BindableProperty SelectionCommandProperty =
            BindableProperty.Create(nameof(SelectionCommand), typeof(ICommand), typeof(FormInputFile), null);

        public static readonly BindableProperty ResetCommandProperty =
            BindableProperty.Create(nameof(ResetCommand), typeof(ICommand), typeof(FormInputFile), null);

        /// <summary>
        /// Defaults to true. The callback applies a change at once, and OnMeasure applies it again
        /// before each measure.
        /// </summary>
        public static readonly BindableProperty IsPromptVisibleProperty =
            BindableProperty.Create(nameof(IsPromptVisible), typeof(bool), typeof(FormInputFile), true,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputFile)bindable).SetPromptVisibility((bool)newValue));

        private readonly Image _icon;
        private readonly Label _placeholder;
        private readonly Label _value;
        private readonly ImageButton _cancel;
        private readonly Label _format;

        public FormInputFile()
        {
            // Rows from top to bottom: the label, the box, the accepted formats and the prompt.
            // The middle column lists both the placeholder and the value names, so the two share
            // one slot and the state decides which one shows.
            LayoutTemplate.AddRow(new RowItemFullWidth(LabelPropertyName));
            LayoutTemplate.AddRow(new RowItemColumnCollection(true,
                new RowItemColumn(RowItemColumnWidthMode.Auto, RowItemColumnVariableHorizontalAlignment.Start, IconViewName),
                new RowItemColumn(RowItemColumnWidthMode.Fill, RowItemColumnVariableHorizontalAlignment.Center, PlaceholderViewName, ValueViewName),
                new RowItemColumn(RowItemColumnWidthMode.Auto, RowItemColumnVariableHorizontalAlignment.End, CancelViewName)));
            LayoutTemplate.AddRow(new RowItemFullWidth(FormatViewName));
            LayoutTemplate.AddRow(new RowItemFullWidth(PromptPropertyName));

            _icon = new Image { WidthRequest = 24, HeightRequest = 24, VerticalOptions = LayoutOptions.Center };
            ChildViews.SetView(IconViewName, _icon);
            _placeholder = new Label { VerticalOptions = LayoutOptions.Center };
            // The third argument ties the view to a state. The placeholder belongs to
            // STATE_INACTIVE; the name and the cancel button below belong to STATE_ACTIVE. These
            // match the states ShowValue passes.
            ChildViews.SetView(PlaceholderViewName, _placeholder, STATE_INACTIVE);
            // MiddleTruncation cuts a long file name in the middle, so both its start and its
            // extension stay visible.
            _value = new Label { VerticalOptions = LayoutOptions.Center, LineBreakMode = LineBreakMode.MiddleTruncation };
            ChildViews.SetView(ValueViewName, _value, STATE_ACTIVE);
            // The transparent background leaves only the CancelIcon image visible on the button.
            _cancel = new ImageButton { WidthRequest = 24, HeightRequest = 24, BackgroundColor = Color.Transparent, VerticalOptions = LayoutOptions.Center };
            _cancel.Clicked += OnCancelClicked;
            ChildViews.SetView(CancelViewName, _cancel, STATE_ACTIVE);
            _format = new Label();
            ChildViews.SetView(FormatViewName, _format);

            CreateBorders();
            FormInputVisualStates.Apply(this);
            // A bindable property's default value raises no propertyChanged. Without this call,
            // the empty state would not be applied to a new control.
            ShowValue();
        }

        /// <summary>
        /// The chosen file's name; null or empty while there is none.
        /// </summary>
        public object Value
        {
            get => GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public string Format
        {
            get => (string)GetValue(FormatProperty);
            set => SetValue(FormatProperty, value);
        }

        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public string CancelIcon
        {
            get => (string)GetValue(CancelIconProperty);
            set => SetValue(CancelIconProperty, value);
        }

        public ICommand SelectionCommand
        {
            get => (ICommand)GetValue(SelectionCommandProperty);
            set => SetValue(SelectionCommandProperty, value);
        }

        public ICommand ResetCommand
        {
            get => (ICommand)GetValue(ResetCommandProperty);
            set => SetValue(ResetCommandProperty, value);
        }

        public bool IsPromptVisible
        {
            get => (bool)GetValue(IsPromptVisibleProperty);
            set => SetValue(IsPromptVisibleProperty, value);
        }

        protected override void OnTapped(object sender, EventArgs e)
        {
            // The command gets a null parameter. With no command, or when CanExecute returns
            // false, a tap does nothing.
            if (SelectionCommand != null && SelectionCommand.CanExecute(null))
            {
                SelectionCommand.Execute(null);
            }
        }

        /// <summary>
        /// The prompt view is made when the prompt is first set, which may come after
        /// IsPromptVisible; its visibility is applied again before each measure.
        /// </summary>
        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            SetPromptVisibility(IsPromptVisible);
            return base.OnMeasure(widthConstraint, heightConstraint);
        }

        private void OnCancelClicked(object sender, EventArgs e)
        {
            // Follows the same rule as OnTapped: a null parameter, and nothing happens without a
            // command that can run. The button does not clear Value itself; the ResetCommand owner
            // has to.
            if (ResetCommand != null && ResetCommand.CanExecute(null))
            {
                ResetCommand.Execute(null);
            }
        }

        private void ShowValue()
        {
            // Non-string values show their ToString text. For example, Value "report.pdf" gives
            // STATE_ACTIVE with that name shown, while null or an empty name gives STATE_INACTIVE
            // and the placeholder.
            var name = Value?.ToString();
            _value.Text = name;
            DisplayChildrenForState(string.IsNullOrEmpty(name) ? STATE_INACTIVE : STATE_ACTIVE, false);
            ChangeVisualState();
        }

        private static ImageSource ToImageSource(string name)
        {
            // Null or empty gives a null source, which leaves the image blank. Any other name is
            // loaded through ImageSource.FromFile.
            return string.IsNullOrEmpty(name) ? null : ImageSource.FromFile(name);
        }
    }
}
