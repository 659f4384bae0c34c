/*
 * Builds a stack of input controls from a bound list of InputFormField descriptions and keeps each
 * one in step with a validating FormField registered on a Form. Setting Fields triggers
 * CreateFormInputFields, which clears the previous build, then creates a FormField and a matching
 * text or selection control for every visible entry. The control is bound to the FormField.
 * Changes to an InputFormField's IsEnabled, Prompt or Value are copied to its FormField, and
 * FormField Value changes are copied back. The two objects are linked through FormField.Tag, and
 * _fields holds the FormFields of the current build.
 */
using Obsato.DotNetStandard.ViewModel.Input;
using Obsato.Xamarin.Forms.View.Controls.Converters;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.Presentation.InputForm
{
    public partial class InputForm : ContentView
    {
        #region Field declarations

        private Form _form;
        private List<FormField> _fields;

        #endregion

        /// <summary>
        /// The Form property
        /// </summary>
        public static BindableProperty FormProperty = BindableProperty.Create(
            nameof(Form),
            typeof(Form),
            typeof(InputForm),
            default(Form),
            BindingMode.TwoWay);

        /// <summary>
        /// Gets or sets the form.
        /// </summary>
        /// <value>The form.</value>
        public Form Form
        {
            get => (Form) GetValue(FormProperty);
            set => SetValue(FormProperty, value);
        }

        /// <summary>
        /// The Fields property
        /// </summary>
        public static BindableProperty FieldsProperty = BindableProperty.Create(
            nameof(Fields),
            typeof(IList<InputFormField>),
            typeof(InputForm),
            default(IList<InputFormField>),
            BindingMode.TwoWay,
            propertyChanged: OnFieldsChanged);

        /// <summary>
        /// Gets or sets the fields.
        /// </summary>
        /// <value>The fields.</value>
        public IList<InputFormField> Fields
        {
            get => (IList<InputFormField>) GetValue(FieldsProperty);
            set => SetValue(FieldsProperty, value);
        }

        private static void OnFieldsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Only a list value triggers a rebuild; setting Fields to null leaves the existing
            // controls in place.
            if (newValue is IList<InputFormField>)
            {
                (bindable as InputForm)?.CreateFormInputFields();
            }
        }

        /// <summary>
        /// The SelectionFieldClicked property
        /// </summary>
        public static BindableProperty SelectionFieldClickedProperty = BindableProperty.Create(
            nameof(SelectionFieldClicked),
            typeof(ICommand),
            typeof(InputForm),
            default(ICommand),
            BindingMode.OneTime);

        /// <summary>
        /// Gets or sets the selection field clicked handler.
        /// </summary>
        /// <value>The selection field clicked.</value>
        public ICommand SelectionFieldClicked
        {
            get => (ICommand) GetValue(SelectionFieldClickedProperty);
            set => SetValue(SelectionFieldClickedProperty, value);
        }

        /// <summary>
        /// The FieldSpacing property
        /// </summary>
        public static BindableProperty FieldSpacingProperty = BindableProperty.Create(
            nameof(FieldSpacing),
            typeof(double),
            typeof(InputForm),
            6.0,
            BindingMode.OneTime,
            propertyChanged: OnFieldSpacingChange);

        private static void OnFieldSpacingChange(BindableObject bindable, object oldValue, object newValue)
        {
            // FieldSpacing binds OneTime, so this handler applies a value set from XAML or code to
            // the layout.
            if (bindable is InputForm inputForm)
                inputForm.StackLayout.Spacing = inputForm.FieldSpacing;
        }

        /// <summary>
        /// Gets or sets the spacing between the form fields.
        /// </summary>
        /// <value>The spacing between the form fields.</value>
        public double FieldSpacing
        {
            get => (double) GetValue(FieldSpacingProperty);
            set => SetValue(FieldSpacingProperty, value);
        }

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="InputForm"/> class.
        /// </summary>
        public InputForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Event handler methods

        /// <summary>
        /// Handles an input form field's PropertyChanged event
        /// </summary>
        /// <param name="sender">Change sender.</param>
        /// <param name="e">Property changed event arguments.</param>
        private void OnFieldPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var updatedField = sender as InputFormField;
            // Matches by reference on Tag, which CreateFormInputFields sets to the InputFormField
            // that produced each FormField.
            var formField = _fields.FirstOrDefault(f => f.Tag == updatedField);

            if (formField != null && updatedField != null)
            {
                if (e.PropertyName == nameof(updatedField.IsEnabled))
                {
                    formField.IsEnabled = updatedField.IsEnabled;
                }
                else if (e.PropertyName == nameof(updatedField.Prompt))
                {
                    formField.Prompt = updatedField.Prompt;
                }
                else if (e.PropertyName == nameof(updatedField.Value))
                {
                    formField.Value = updatedField.Value;
                }
            }
        }

        /// <summary>
        /// Handles a form field's PropertyChanged event
        /// </summary>
        /// <param name="sender">Change sender.</param>
        /// <param name="e">Property changed event arguments.</param>
        private void OnFormFieldPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Value flows back from the FormField; IsEnabled and Prompt travel one way, from
            // InputFormField to FormField.
            if (e.PropertyName == nameof(FormField.Value))
            {
                var field = sender as FormField;
                (field.Tag as InputFormField).Value = field.Value;
            }
        }

        #endregion

        #region Setup methods

        /// <summary>
        /// Creates the form input fields.
        /// </summary>
        private void CreateFormInputFields()
        {
            // Reapplied on each build, so the layout picks up the current FieldSpacing even if its
            // change handler has not run.
            StackLayout.Spacing = FieldSpacing;

            if (Fields != null)
            {
                // With no Form bound, a new one is created and also kept in _form, so later resets
                // clear it wholesale.
                if (Form == null)
                {
                    _form = Form = new Form();
                }

                ResetInputForm();

                foreach (var field in Fields)
                {
                    if (field.IsVisible)
                    {
                        // True only when Values is non-null and empty; a null Values compares as
                        // null, not 0, so it yields a selection control, not a text one.
                        var isFormInputText = field.Values?.Count == 0;

                        var formField = CreateFormField(field);
                        var formInput = CreateFormInput(field, isFormInputText);

                        field.AttachFormField(formField);
                        field.PropertyChanged += OnFieldPropertyChanged;
                        formField.PropertyChanged += OnFormFieldPropertyChanged;
                        // The Tag link is what both PropertyChanged handlers use to find the
                        // partner object.
                        formField.Tag = field;

                        // These bindings resolve against the FormField once it becomes the
                        // BindingContext below; the label is read once.
                        formInput.SetBinding(Obsato.Xamarin.Forms.View.Controls.FormInputBase.LabelProperty, "Label", BindingMode.OneTime);

                        // The error state is the inverse of IsValid, so a failing validation shows
                        // as an error.
                        formInput.SetBinding(Obsato.Xamarin.Forms.View.Controls.FormInputBase.IsErrorProperty, "IsValid", BindingMode.OneWay, new InverseBoolConverter());
                        formInput.SetBinding(IsEnabledProperty, "IsEnabled", BindingMode.OneWay);
                        formInput.SetBinding(Obsato.Xamarin.Forms.View.Controls.FormInputBase.PromptProperty, "Prompt", BindingMode.OneWay);
                        formInput.BindingContext = formField;

                        Form.AddField(formField, false);

                        // Controls appear in the order of Fields, with hidden entries skipped.
                        StackLayout.Children.Add(formInput);
                    }
                }
            }
        }

        private void ResetInputForm()
        {
            // A Form created here is cleared entirely; an externally bound Form loses only the
            // FormFields this control added last time.
            if (_form != null)
            {
                _form?.ClearFields();
            }
            else if (_fields?.Count > 0)
            {
                foreach (var item in _fields)
                {
                    Form.RemoveField(item);
                }
            }

            // Starts a fresh list for the new build so lookups only see current FormFields.
            _fields = new List<FormField>();
            StackLayout.Children.Clear();
        }

        /// <summary>
        /// Creates the form field.
        /// </summary>
        /// <returns>The form field.</returns>
        /// <param name="field">Field.</param>
        private FormField CreateFormField(InputFormField field)
        {
            var formField = new FormField(field.Label, field.Value, field.Prompt)
            {
                IsEnabled = field.IsEnabled
            };

            // Any non-null message, even an empty one, makes the field required.
            if (field.ValidationMessageRequired != null)
            {
                formField.AddValidation(new FormFieldValidationRequired(field.ValidationMessageRequired));
            }

            // A blank or whitespace pattern adds no format check.
            if (!string.IsNullOrWhiteSpace(field.RegExFormat))
            {
                formField.AddValidation(new FormFieldValidationRegexMatch(field.RegExFormat, field.ValidationMessageFormat));
            }

            // Only a positive length adds a maximum; for example, Length 0 or null means no limit.
            if (field.Length != null &&
                field.Length > 0)
            {
                formField.AddValidation(new FormFieldValidationCharactersMaximum(field.Length.Value, field.ValidationMessageLength));
            }

            // Recorded so OnFieldPropertyChanged can find it and a later reset can remove it from
            // an external Form.
            _fields.Add(formField);

            return formField;
        }

        private Obsato.Xamarin.Forms.View.Controls.FormInputBase CreateFormInput(InputFormField field, bool isFormInputText)
        {
            Obsato.Xamarin.Forms.View.Controls.FormInputBase input;

            if (!isFormInputText)
            {
                var selectionInput = new Obsato.Xamarin.Forms.View.Controls.FormInputSelection
                {
                    NavigationIndicator = Obsato.Xamarin.Forms.View.Controls.FormInputSelectionNavigationIndicator.Button
                };

                // The click passes the originating InputFormField as the command parameter, and
                // CanExecute is checked on every click.
                selectionInput.Clicked += (sender, args) =>
                {
                    if (SelectionFieldClicked != null &&
                        SelectionFieldClicked.CanExecute(field))
                    {
                        SelectionFieldClicked.Execute(field);
                    }
                };

                // Two-way binding makes a selection written to the control reach FormField.Value
                // and from there the InputFormField.
                selectionInput.SetBinding(Obsato.Xamarin.Forms.View.Controls.FormInputSelection.ValueProperty, "Value", BindingMode.TwoWay);

                input = selectionInput;
            }
            else
            {
                var textInput = new Obsato.Xamarin.Forms.View.Controls.FormInputText
                {
                    KeyboardType = field.Keyboard
                };

                // Action command and icon are assigned only when supplied, so the control keeps
                // its own defaults otherwise.
                if (field.RightActionCommand != null)
                {
                    textInput.RightActionCommand = field.RightActionCommand;
                }

                if (!string.IsNullOrWhiteSpace(field.RightActionIcon))
                {
                    textInput.RightActionIcon = field.RightActionIcon;
                }

                // Typed text flows two-way into FormField.Value, where the validations above
                // apply.
                textInput.SetBinding(Obsato.Xamarin.Forms.View.Controls.FormInputText.ValueProperty, "Value", BindingMode.TwoWay);

                input = textInput;
            }

           return input;
        }

        #endregion
    }
}
