/*
 * Shows a value chosen elsewhere, either as text or through a DataTemplate, and turns a tap into
 * the Clicked event and Command. The constructor lays out three rows and registers the value
 * label, the template view and the indicator. It then calls ShowNavigationIndicator and ShowValue,
 * because default values raise no callbacks. Value and ValueDataTemplate both feed ShowValue,
 * which chooses between the plain label and the templated view. NavigationIndicator feeds only
 * ShowNavigationIndicator. Command and IsEnabledOverridesCommandCanExecute are read at tap time.
 */
using System;
using System.Windows.Input;
using Obsato.Xamarin.Forms.View.Controls.Internal.FormInput;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    /// <summary>
    /// A labelled input whose value is chosen elsewhere: the label above, the value in a bordered
    /// box with the navigation indicator at its end, and the prompt below. The value shows through
    /// ValueDataTemplate when one is set, else as its text.
    /// A tap raises Clicked and runs Command. The input takes taps only while enabled and, unless
    /// IsEnabledOverridesCommandCanExecute, while the command can run.
    /// </summary>
    public class FormInputSelection : FormInputBase
    {
        /// <summary>
        /// The value label and the template view share the Fill column; ShowValue keeps only one of
        /// them visible.
        /// </summary>
        private const string ValueViewName = "Value";
        private const string ValueTemplateViewName = "ValueTemplate";
        private const string NavigationIndicatorViewName = "NavigationIndicator";

        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(object), typeof(FormInputSelection), null, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputSelection)bindable).ShowValue());

        public static readonly BindableProperty ValueDataTemplateProperty =
            BindableProperty.Create(nameof(ValueDataTemplate), typeof(DataTemplate), typeof(FormInputSelection), null,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputSelection)bindable).ShowValue());

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(FormInputSelection), null);

        /// <summary>
        /// When true, a tap goes through even if Command.CanExecute returns false; IsEnabled still
        /// blocks it.
        /// </summary>
        public static readonly BindableProperty IsEnabledOverridesCommandCanExecuteProperty =
            BindableProperty.Create(nameof(IsEnabledOverridesCommandCanExecute), typeof(bool), typeof(FormInputSelection), false);

        /// <summary>
        /// Defaults to Chevron, which the constructor applies by calling ShowNavigationIndicator
        /// itself.
        /// </summary>
        public static readonly BindableProperty NavigationIndicatorProperty =
            BindableProperty.Create(nameof(NavigationIndicator), typeof(FormInputSelectionNavigationIndicator), typeof(FormInputSelection), FormInputSelectionNavigationIndicator.Chevron,
                propertyChanged: (bindable, oldValue, newValue) => ((FormInputSelection)bindable).ShowNavigationIndicator());

        private readonly Label _value;
        private readonly DataTemplateContentView _valueTemplate;
        private readonly Label _navigationIndicator;

        public FormInputSelection()
        {
            LayoutTemplate.AddRow(new RowItemFullWidth(LabelPropertyName));
            LayoutTemplate.AddRow(new RowItemColumnCollection(true,
                new RowItemColumn(RowItemColumnWidthMode.Fill, RowItemColumnVariableHorizontalAlignment.Center, ValueViewName, ValueTemplateViewName),
                new RowItemColumn(RowItemColumnWidthMode.Auto, RowItemColumnVariableHorizontalAlignment.End, NavigationIndicatorViewName)));
            LayoutTemplate.AddRow(new RowItemFullWidth(PromptPropertyName));

            _value = new Label { VerticalOptions = LayoutOptions.Center, MinimumHeightRequest = 24 };
            ChildViews.SetView(ValueViewName, _value);
            // Hidden until ShowValue finds both a template and a value.
            _valueTemplate = new DataTemplateContentView { IsVisible = false };
            ChildViews.SetView(ValueTemplateViewName, _valueTemplate);
            _navigationIndicator = new Label { VerticalOptions = LayoutOptions.Center };
            ChildViews.SetView(NavigationIndicatorViewName, _navigationIndicator);

            CreateBorders();
            FormInputVisualStates.Apply(this);
            ShowNavigationIndicator();
            ShowValue();
        }

        public object Value
        {
            get => GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public DataTemplate ValueDataTemplate
        {
            get => (DataTemplate)GetValue(ValueDataTemplateProperty);
            set => SetValue(ValueDataTemplateProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public bool IsEnabledOverridesCommandCanExecute
        {
            get => (bool)GetValue(IsEnabledOverridesCommandCanExecuteProperty);
            set => SetValue(IsEnabledOverridesCommandCanExecuteProperty, value);
        }

        public FormInputSelectionNavigationIndicator NavigationIndicator
        {
            get => (FormInputSelectionNavigationIndicator)GetValue(NavigationIndicatorProperty);
            set => SetValue(NavigationIndicatorProperty, value);
        }

        public event EventHandler Clicked;

        protected override void OnTapped(object sender, EventArgs e)
        {
            // Examples: with no Command, the tap passes. With a Command whose CanExecute is false,
            // it passes only when IsEnabledOverridesCommandCanExecute is true. IsEnabled false
            // blocks in every case. CanExecute gets null, the same parameter Execute receives.
            var canExecute = Command == null || IsEnabledOverridesCommandCanExecute || Command.CanExecute(null);
            if (!IsEnabled || !canExecute)
            {
                return;
            }

            // Clicked handlers run before the command.
            Clicked?.Invoke(this, EventArgs.Empty);
            Command?.Execute(null);
        }

        private void ShowValue()
        {
            // The template is used only when both it and Value are set. A null Value falls back to
            // the label, which then shows nothing.
            var useTemplate = ValueDataTemplate != null && Value != null;
            _valueTemplate.ContentDataTemplate = ValueDataTemplate;
            _valueTemplate.Content = Value;
            _valueTemplate.IsVisible = useTemplate;
            _value.IsVisible = !useTemplate;
            // The label text is set even while the template shows, so setting ValueDataTemplate
            // back to null shows the current value at once.
            _value.Text = Value?.ToString();
            // Only null counts as empty here; an empty string still selects STATE_ACTIVE.
            DisplayChildrenForState(Value == null ? STATE_INACTIVE : STATE_ACTIVE, false);
            ChangeVisualState();
        }

        private void ShowNavigationIndicator()
        {
            // Button and None, like any value not listed, fall to the default and show no text.
            // ShowAsGraySmall uses the Chevron glyph in grey at size 12.
            switch (NavigationIndicator)
            {
                case FormInputSelectionNavigationIndicator.Chevron:
                    _navigationIndicator.Text = "\u203A";
                    break;
                case FormInputSelectionNavigationIndicator.Arrow:
                    _navigationIndicator.Text = "\u2192";
                    break;
                case FormInputSelectionNavigationIndicator.Dropdown:
                    _navigationIndicator.Text = "\u25BE";
                    break;
                case FormInputSelectionNavigationIndicator.GreaterThan:
                    _navigationIndicator.Text = ">";
                    break;
                case FormInputSelectionNavigationIndicator.ShowAsGraySmall:
                    _navigationIndicator.Text = "\u203A";
                    _navigationIndicator.TextColor = Color.Gray;
                    _navigationIndicator.FontSize = 12;
                    break;
                case FormInputSelectionNavigationIndicator.Search:
                    _navigationIndicator.Text = "\U0001F50D";
                    break;
                default:
                    _navigationIndicator.Text = null;
                    break;
            }
        }
    }
}
