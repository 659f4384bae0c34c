/*
 * Base for form inputs that arrange a label, a prompt and other child views in rows and columns
 * described by a LayoutTemplate, with SkiaSharp-drawn borders on rows that ask for one. Measuring
 * and arranging are handed to LayoutUtilities, which works on the template, the child view
 * collection and a shared measurement store. Derived classes implement OnTapped and drive state
 * through DisplayChildrenForState. That call records focus and the state name, updates the borders
 * and switches which child views are shown. The visual states Error, Disabled and Focused are
 * chosen from IsError, IsEnabled and focus, and each choice also reapplies the label and prompt
 * colours.
 */
using System;
using System.Collections.Generic;
using Obsato.Xamarin.Forms.View.Controls.Internal.FormInput;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace Obsato.Xamarin.Forms.View.Controls
{
    public abstract class FormInputBase : Layout<global::Xamarin.Forms.View>
    {
        /// <summary>
        /// This property name doubles as the key of the label's slot in ChildViews;
        /// PromptPropertyName does the same for the prompt.
        /// </summary>
        protected static string LabelPropertyName = nameof(Label);

        public static readonly BindableProperty LabelProperty = BindableProperty.Create(LabelPropertyName, typeof(string), typeof(FormInputBase), null, BindingMode.Default, propertyChanged: OnLabelChanged);

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        private static void OnLabelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is FormInputBase control)
            {
                control.ProcessLabelChanged();
            }
        }

        protected static string PromptPropertyName = nameof(Prompt);

        public static readonly BindableProperty PromptProperty = BindableProperty.Create(PromptPropertyName, typeof(string), typeof(FormInputBase), null, BindingMode.Default, propertyChanged: OnPromptChanged);

        public string Prompt
        {
            get => (string)GetValue(PromptProperty);
            set => SetValue(PromptProperty, value);
        }

        private static void OnPromptChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is FormInputBase control)
            {
                control.ProcessPromptChanged();
            }
        }

        /// <summary>
        /// IsError is TwoWay, and a change updates the borders and visual state through
        /// ProcessIsErrorChanged.
        /// </summary>
        public static readonly BindableProperty IsErrorProperty = BindableProperty.Create(nameof(IsError), typeof(bool), typeof(FormInputBase), default(bool), BindingMode.TwoWay, propertyChanged: OnIsErrorChanged);

        public bool IsError
        {
            get => (bool)GetValue(IsErrorProperty);
            set => SetValue(IsErrorProperty, value);
        }

        private static void OnIsErrorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is FormInputBase control)
            {
                control.ProcessIsErrorChanged();
            }
        }
        
        /// <summary>
        /// LabelColor has no change callback. A new colour reaches the label only when
        /// SetViewColors runs, which happens on a visual-state change or when the label or prompt
        /// is rebuilt.
        /// </summary>
        public static readonly BindableProperty LabelColorProperty = BindableProperty.Create(nameof(LabelColor), typeof(Color), typeof(FormInputBase), default(Color), BindingMode.OneWay);

        public Color LabelColor
        {
            get => (Color)GetValue(LabelColorProperty);
            set => SetValue(LabelColorProperty, value);
        }

        /// <summary>
        /// Works the same way as LabelColor, but for the prompt view.
        /// </summary>
        public static readonly BindableProperty PromptColorProperty = BindableProperty.Create(nameof(PromptColor), typeof(Color), typeof(FormInputBase), default(Color), BindingMode.OneWay);

        public Color PromptColor
        {
            get => (Color)GetValue(PromptColorProperty);
            set => SetValue(PromptColorProperty, value);
        }

        protected FormInputBase()
        {
            ChildViews = new FormInputViewCollection(this);
            LayoutTemplate = new LayoutTemplate();
            _measurements = new LayoutMeasurements();
            _currentState = STATE_INACTIVE;
            _borders = new Dictionary<RowItemColumnCollection, FormInputSkiaCanvas>();

            var tap = new TapGestureRecognizer();
            tap.Tapped += OnTapped;
            GestureRecognizers.Add(tap);
        }

        protected abstract void OnTapped(object sender, EventArgs e);

        internal FormInputViewCollection ChildViews { get; }

        internal LayoutTemplate LayoutTemplate { get; }

        /// <summary>
        /// Adding or removing children does not invalidate the layout, so other types in the
        /// assembly call this method to ask for a new measure.
        /// </summary>
        internal void PerformMeasure()
        {
            InvalidateMeasure();
        }

        protected static Color? ErrorColor { get; set; }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            // The first pass measures the full-width views at the constraint less 20, before any
            // column widths are known. For example, a 320 constraint measures them at 300.
            ChildViews.MeasureChildren(widthConstraint - 20, heightConstraint, LayoutTemplate.ListViews(ListViewNamesCriteria.FullWidth));

            // Next, column widths are worked out from the constraint. Each Fill column's views are
            // then measured at that column's width, and the height is computed from the stored
            // measurements.
            LayoutUtilities.CalculateColumnWidths(widthConstraint, LayoutTemplate, ChildViews, _measurements);

            foreach (var column in LayoutTemplate.ListColumns(RowItemColumnWidthMode.Fill))
            {
                var columnWidth = _measurements.GetColumnWidth(column);
                ChildViews.MeasureChildren(columnWidth, heightConstraint, column.ListViews());
            }

            var height = LayoutUtilities.CalculateHeight(LayoutTemplate, ChildViews, _measurements);

            // The requested width is always the full constraint; only the height depends on the
            // content.
            return new SizeRequest(new Size(widthConstraint, height));
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            // Produce places the children and borders inside the given rectangle. The following
            // call then reapplies which views are visible for the current state.
            LayoutUtilities.Produce(x, y, width, height, LayoutTemplate, _borders, ChildViews, _measurements);
            ChildViews.DisplayChildrenForState(_currentState);
        }

        protected override bool ShouldInvalidateOnChildAdded(global::Xamarin.Forms.View child)
        {
            // Returning false stops border and child insertions from triggering a remeasure by
            // themselves.
            return false;
        }

        protected override bool ShouldInvalidateOnChildRemoved(global::Xamarin.Forms.View child)
        {
            return false;
        }

        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(IsEnabled))
            {
                // The borders are separate canvases, so the enabled state is copied to each one
                // before the visual state is recomputed.
                foreach (var skiaView in _borders.Values)
                {
                    skiaView.IsEnabled = IsEnabled;
                }

                ChangeVisualState();
            }
        }

        protected override void ChangeVisualState()
        {
            // IsError takes priority. Otherwise, a disabled or unfocused input goes to Disabled
            // and an enabled, focused one goes to Focused. Each branch reapplies the colours.
            if (IsError)
            {
                VisualStateManager.GoToState(this, "Error");
                SetViewColors();
                return;
            }

            if (!IsEnabled || !_isFocused)
            {
                VisualStateManager.GoToState(this, "Disabled");
                SetViewColors();
                return;
            }

            if (_isFocused)
            {
                VisualStateManager.GoToState(this, "Focused");
                SetViewColors();
                return;
            }

            base.ChangeVisualState();
        }

        protected void ResetView()
        {
            _measurements.Clear();
            LayoutTemplate.Clear();
            ChildViews.Clear();
        }

        protected void CreateBorders()
        {
            // Runs once per instance; later calls return at once.
            if (_bordersCreated)
            {
                return;
            }

            _bordersCreated = true;

            foreach (var row in LayoutTemplate.Rows)
            {
                // Only rows that are column collections with HasBorder get a canvas, which is
                // keyed by that row.
                if (row is RowItemColumnCollection columns && columns.HasBorder)
                {
                    var borderView = new FormInputSkiaCanvas
                    {
                        BorderWidth = 1,
                    };

                    _borders[columns] = borderView;
                    Children.Add(borderView);
                }
            }
        }

        /// <summary>
        /// The default layoutChildViews value of true forces the update even when stateName is
        /// already the current state. With false, repeating the same state only records focus.
        /// </summary>
        protected void DisplayChildrenForState(string stateName, bool isFocused, bool layoutChildViews = true, bool displayChildState = true)
        {
            _isFocused = isFocused;
            if (_currentState != stateName | layoutChildViews)
            {
                _currentState = stateName;
                foreach (var keyValuePair in _borders)
                {
                    keyValuePair.Value.IsError = IsError;
                    keyValuePair.Value.IsFormInputFocused = isFocused;
                    if (_isFocused)
                    {
                        // Focused inputs get a border 2 wide; all others get a border 1 wide.
                        keyValuePair.Value.BorderWidth = 2;
                    }
                    else
                    {
                        keyValuePair.Value.BorderWidth = 1;
                    }
                }

                // When displayChildState is false, the borders update but the visible child views
                // stay as they were.
                if (displayChildState)
                    ChildViews.DisplayChildrenForState(stateName);
            }
        }

        protected void SetPromptVisibility(bool show)
        {
            // Does nothing when no prompt view exists, for example while Prompt is empty.
            if (_promptView != null)
                _promptView.IsVisible = show;
        }

        protected virtual void ProcessIsErrorChanged()
        {
            // Focus here is the value last recorded by DisplayChildrenForState.
            foreach (var keyValuePair in _borders)
            {
                keyValuePair.Value.IsError = IsError;
                keyValuePair.Value.IsFormInputFocused = _isFocused;
            }

            ChangeVisualState();
            SetViewColors();
        }

        private void ProcessLabelChanged()
        {
            CreateLabelView();
            // The label is rebuilt on every change, and its slot is flagged to be measured again.
            ChildViews.GetView(LabelPropertyName).MustMeasure = true;
            _labelView.Text = Label;
        }

        private void CreateLabelView()
        {
            if (_labelView != null)
            {
                _labelView = null;
                ChildViews.ResetView(LabelPropertyName);
            }

            var alignment = ChildViews.GetView(LabelPropertyName).HorizontalAlignment;

            // A slot aligned Center gets start-aligned text; any other alignment gets end-aligned
            // text.
            _labelView = new Label
            {
                HorizontalTextAlignment = alignment == RowItemColumnVariableHorizontalAlignment.Center
                    ? TextAlignment.Start
                    : TextAlignment.End,
            };

            ChildViews.SetView(LabelPropertyName, _labelView);
            SetViewColors();
            ChangeVisualState();
        }

        private Label _promptView;
        private Label _labelView;

        private void ProcessPromptChanged()
        {
            // A null or empty Prompt removes the prompt view, and the method stops there.
            if (string.IsNullOrEmpty(Prompt))
            {
                if (_promptView != null)
                {
                    _promptView = null;
                    ChildViews.ResetView(PromptPropertyName);
                }

                return;
            }

            var createView = false;
            // Unlike the label, the prompt view is reused and is registered with ChildViews only
            // when it is first created.
            if (_promptView == null)
            {
                _promptView = new Label();
                createView = true;
            }

            _promptView.Text = Prompt;
            if (createView)
            {
                ChildViews.SetView(PromptPropertyName, _promptView);
            }

            ChildViews.GetView(PromptPropertyName).MustMeasure = true;
            _promptView.Text = Prompt;
            SetViewColors();
            ChangeVisualState();
        }

        private void SetViewColors()
        {
            // Either view may be absent, and only the views that exist are coloured.
            if (_labelView != null)
            {
                _labelView.TextColor = LabelColor;
            }

            if (_promptView != null)
            {
                _promptView.TextColor = PromptColor;
            }
        }

        private readonly LayoutMeasurements _measurements;

        private string _currentState = STATE_INACTIVE;
        /// <summary>
        /// State names are passed to ChildViews to pick which views to show; a new input starts
        /// Inactive.
        /// </summary>
        protected const string STATE_INACTIVE = "Inactive";
        protected const string STATE_ACTIVE = "Active";

        protected const float ACTIVE_LABEL_SCALING = 0.75f;

        /// <summary>
        /// CreateBorders fills this dictionary, and it is handed to LayoutUtilities.Produce to
        /// place the borders.
        /// </summary>
        private readonly Dictionary<RowItemColumnCollection, FormInputSkiaCanvas> _borders;


        private bool _bordersCreated;

        
        private bool _isFocused;
    }
}
