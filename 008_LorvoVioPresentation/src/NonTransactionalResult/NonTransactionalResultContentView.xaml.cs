/*
 * Defines a reusable result panel whose public bindable properties feed named child controls
 * created from the XAML: an image, labels, a container, a switch and three controls that carry a
 * Command. Each property is registered with a change callback that casts the bindable back to this
 * view and copies the new value onto exactly one child. Text values pass through ToString, and a
 * null passes straight through, clearing the target. Three handlers also derive visibility from
 * null-ness. Two of them write the visibility of the same receipt label, so the order in which
 * callers set those properties decides whether it shows.
 */
using System.Windows.Input;
using Obsato.Xamarin.Forms.View.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Switch = Xamarin.Forms.Switch;


namespace LorvoVio.Presentation.NonTransactionalResult
{
    public partial class NonTransactionalResultContentView : ContentView
    {

        #region Bindable Properties

        /// <summary>
        ///     Gesture image property.
        /// </summary>
        public static readonly BindableProperty GestureImageProperty =
            BindableProperty.Create(nameof(GestureImage), typeof(string), typeof(NonTransactionalResultContentView), null, BindingMode.Default, null,
                OnGestureImageChanged);

        /// <summary>
        /// The callback below assigns this string to the image's Source, which relies on the
        /// implicit conversion from string to ImageSource that Xamarin.Forms provides.
        /// </summary>
        public string GestureImage
        {
            get => (string)GetValue(GestureImageProperty);
            set => SetValue(GestureImageProperty, value);
        }

        /// <summary>
        /// Change callbacks run only when the stored value actually differs from the previous one.
        /// Until a caller sets a value other than the null default, the child keeps whatever the
        /// XAML gave it.
        /// </summary>
        private static void OnGestureImageChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // The pattern match ignores any bindable that is not this view. The property is
            // registered with this view as its declaring type, so a mismatch is not expected, and
            // it would be dropped silently.
            if (bindable is NonTransactionalResultContentView control)
            {
                control.gestureImage.Source = newValue?.ToString();
            }
        }

        /// <summary>
        ///     Success message title property.
        /// </summary>
        public static readonly BindableProperty SuccessMessageTitleProperty =
            BindableProperty.Create(nameof(SuccessMessageTitle), typeof(string), typeof(NonTransactionalResultContentView), null, BindingMode.Default, null,
                OnSuccessMessageTitleChanged);

        /// <summary>
        /// A null title clears the label's Text rather than leaving the previous title on screen.
        /// The same holds for every string property here that has no visibility rule.
        /// </summary>
        public string SuccessMessageTitle
        {
            get => (string)GetValue(SuccessMessageTitleProperty);
            set => SetValue(SuccessMessageTitleProperty, value);
        }

        private static void OnSuccessMessageTitleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is NonTransactionalResultContentView control)
            {
                control.successMessageTitle.Text = newValue?.ToString();
            }
        }

        /// <summary>
        ///     Success message sub title property.
        /// </summary>
        public static readonly BindableProperty SuccessMessageSubTitleProperty =
            BindableProperty.Create(nameof(SuccessMessageSubTitle), typeof(string), typeof(NonTransactionalResultContentView), null, BindingMode.Default, null,
                OnSuccessMessageSubTitleChanged);

        /// <summary>
        /// Fills successMessageSubTitle independently of the title, so either label can show text
        /// while the other stays empty.
        /// </summary>
        public string SuccessMessageSubTitle
        {
            get => (string)GetValue(SuccessMessageSubTitleProperty);
            set => SetValue(SuccessMessageSubTitleProperty, value);
        }

        private static void OnSuccessMessageSubTitleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is NonTransactionalResultContentView control)
            {
                control.successMessageSubTitle.Text = newValue?.ToString();
            }
        }

        /// <summary>
        ///     Success message more information property.
        /// </summary>
        public static readonly BindableProperty SuccessMessageMoreInfoProperty =
            BindableProperty.Create(nameof(SuccessMessageMoreInfo), typeof(string), typeof(NonTransactionalResultContentView), null, BindingMode.Default, null,
                OnSuccessMessageMoreInfoChanged);
        
        /// <summary>
        /// Copied verbatim into successMessageMoreInfo. Any wrapping or formatting has to be done
        /// by the bound source.
        /// </summary>
        public string SuccessMessageMoreInfo
        {
            get => (string)GetValue(SuccessMessageMoreInfoProperty);
            set => SetValue(SuccessMessageMoreInfoProperty, value);
        }
        
        private static void OnSuccessMessageMoreInfoChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is NonTransactionalResultContentView control)
            {
                control.successMessageMoreInfo.Text = newValue?.ToString();
            }
        }
        /// <summary>
        ///     Transaction reference number property.
        /// </summary>
        public static readonly BindableProperty TransactionReferenceNumberProperty =
            BindableProperty.Create(nameof(TransactionReferenceNumber), typeof(string), typeof(NonTransactionalResultContentView), null, BindingMode.Default, null,
                OnTransactionReferenceNumberChanged);

        /// <summary>
        /// Kept as a string and copied unchanged. Formatting, such as grouping digits, must happen
        /// before the value is bound.
        /// </summary>
        public string TransactionReferenceNumber
        {
            get => (string)GetValue(TransactionReferenceNumberProperty);
            set => SetValue(TransactionReferenceNumberProperty, value);
        }

        private static void OnTransactionReferenceNumberChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is NonTransactionalResultContentView control)
            {
                control.transactionReferenceNumber.Text = newValue?.ToString();
            }
        }

        /// <summary>
        ///     Transaction message property.
        /// </summary>
        public static readonly BindableProperty TransactionMessageProperty =
            BindableProperty.Create(nameof(TransactionMessage), typeof(string), typeof(NonTransactionalResultContentView), null, BindingMode.Default, null,
                OnTransactionMessageChanged);

        /// <summary>
        /// Fills transactionMessage only. It has no effect on visibility, so an empty message
        /// leaves an empty label in the layout.
        /// </summary>
        public string TransactionMessage
        {
            get => (string)GetValue(TransactionMessageProperty);
            set => SetValue(TransactionMessageProperty, value);
        }

        private static void OnTransactionMessageChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is NonTransactionalResultContentView control)
            {
                control.transactionMessage.Text = newValue?.ToString();
            }
        }

        /// <summary>
        ///     Is Saved Beneficiaries visible property.
        /// </summary>
        public static readonly BindableProperty IsSaveFavouritesVisibleProperty =
            BindableProperty.Create(nameof(IsSaveFavouritesVisible), typeof(bool), typeof(NonTransactionalResultContentView), null, BindingMode.Default, null,
                OnIsSaveFavouritesVisibleChanged);

        /// <summary>
        /// Drives only the IsVisible of the isSaveFavourites child. The toggle text and toggled
        /// state are separate properties and keep their values while the container is hidden.
        /// </summary>
        public bool IsSaveFavouritesVisible
        {
            get => (bool)GetValue(IsSaveFavouritesVisibleProperty);
            set => SetValue(IsSaveFavouritesVisibleProperty, value);
        }

        private static void OnIsSaveFavouritesVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is NonTransactionalResultContentView control)
            {
                // The new value is unboxed directly, unlike the string handlers, which go through
                // the null-conditional ToString.
                control.isSaveFavourites.IsVisible = (bool) newValue;
            }
        }
        
        /// <summary>
        ///     Is Saved Beneficiaries Toggled Label property.
        /// </summary>
        public static readonly BindableProperty IsSavedBeneficiaryToggledLabelProperty =
            BindableProperty.Create(nameof(IsSavedBeneficiaryToggledText), typeof(string), typeof(NonTransactionalResultContentView), null, BindingMode.Default, null,
                OnIsSavedBeneficiaryToggledLabelChanged);

        /// <summary>
        /// Registered through nameof under the name IsSavedBeneficiaryToggledText, so bindings and
        /// XAML must use that name even though the field is called
        /// IsSavedBeneficiaryToggledLabelProperty. The handler fills the
        /// isSavedBeneficiaryToggledText label.
        /// </summary>
        public string IsSavedBeneficiaryToggledText
        {
            get => (string)GetValue(IsSavedBeneficiaryToggledLabelProperty);
            set => SetValue(IsSavedBeneficiaryToggledLabelProperty, value);
        }

        private static void OnIsSavedBeneficiaryToggledLabelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is NonTransactionalResultContentView control)
            {
                control.isSavedBeneficiaryToggledText.Text = newValue?.ToString();
            }
        }
        
        /// <summary>
        ///     Is Saved Beneficiaries toggled property.
        /// </summary>
        public static readonly BindableProperty IsSavedBeneficiaryToggledProperty =
            BindableProperty.Create(nameof(IsSavedBeneficiaryToggled), typeof(bool), typeof(NonTransactionalResultContentView), null, BindingMode.Default, null,
                OnIsSavedBeneficiaryToggledChanged);

        /// <summary>
        /// The handler copies this value onto the switch, but nothing in this file copies a user's
        /// toggle back into the property. A caller reading IsSavedBeneficiaryToggled gets the last
        /// value set here, not the switch's current state.
        /// </summary>
        public bool IsSavedBeneficiaryToggled
        {
            get => (bool)GetValue(IsSavedBeneficiaryToggledProperty);
            set => SetValue(IsSavedBeneficiaryToggledProperty, value);
        }

        private static void OnIsSavedBeneficiaryToggledChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is NonTransactionalResultContentView control)
            {
                control.isSavedBeneficiaryToggled.IsToggled = (bool) newValue;
            }
        }

        /// <summary>
        ///     TryNewLogin Text property.
        /// </summary>
        public static readonly BindableProperty TryNewLoginTextProperty =
            BindableProperty.Create(nameof(TryNewLoginText), typeof(string), typeof(NonTransactionalResultContentView), null, BindingMode.Default, null, OnTryNewLoginTextChanged);

        public string TryNewLoginText
        {
            get => (string) GetValue(TryNewLoginTextProperty);
            set => SetValue(TryNewLoginTextProperty, value);
        }

        private static void OnTryNewLoginTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is NonTransactionalResultContentView control)
            {
                // Visibility follows null-ness, not emptiness. Setting "" shows tryNewLogin with
                // blank text, while setting null hides it and clears its text.
                control.tryNewLogin.IsVisible = newValue != null;
                control.tryNewLogin.Text = newValue?.ToString();
            }
        }


        /// <summary>
        ///     TryNewLogin Command property.
        /// </summary>
        public static readonly BindableProperty TryNewLoginCommandProperty =
            BindableProperty.Create(nameof(TryNewLoginCommand), typeof(ICommand), typeof(NonTransactionalResultContentView), default(Command),
                BindingMode.Default, null, OnNewLoginChanged);

        /// <summary>
        /// Setting the command does not change visibility. A tryNewLogin shown by TryNewLoginText
        /// stays visible even while its command is null.
        /// </summary>
        public ICommand TryNewLoginCommand
        {
            get => (ICommand) GetValue(TryNewLoginCommandProperty);
            set => SetValue(TryNewLoginCommandProperty, value);
        }

        private static void OnNewLoginChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is NonTransactionalResultContentView control)
            {
                // Replaces any earlier command outright. Passing null leaves the control with no
                // command.
                control.tryNewLogin.Command = (ICommand) newValue;
            }
        }
        
        /// <summary>
        ///     ViewTransactionReceiptLabel Text property.
        /// </summary>
        public static readonly BindableProperty ViewTransactionReceiptLabelTextProperty =
            BindableProperty.Create(nameof(ViewTransactionReceiptLabelText), typeof(string), typeof(NonTransactionalResultContentView), default(string), BindingMode.Default, null, OnViewTransactionReceiptLabelTextChanged);

        /// <summary>
        /// Shares viewReceiptLabel with ViewTransactionReceiptCommand, and each handler sets its
        /// IsVisible from its own value, so the most recent change wins. For example, text "View
        /// receipt" followed by a null command hides the label, and a non-null command followed by
        /// null text hides it as well.
        /// </summary>
        public string ViewTransactionReceiptLabelText
        {
            get => (string) GetValue(ViewTransactionReceiptLabelTextProperty);
            set => SetValue(ViewTransactionReceiptLabelTextProperty, value);
        }

        private static void OnViewTransactionReceiptLabelTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is NonTransactionalResultContentView control)
            {
                // Only null hides the label here. An empty string keeps it visible with blank
                // text, as long as the command handler does not run afterward with a null.
                control.viewReceiptLabel.IsVisible = newValue != null;
                control.viewReceiptLabel.Text = newValue?.ToString();
            }
        }

        /// <summary>
        ///     ViewTransactionReceiptLabel Command property.
        /// </summary>
        public static readonly BindableProperty ViewTransactionReceiptCommandProperty =
            BindableProperty.Create(nameof(ViewTransactionReceiptCommand), typeof(ICommand), typeof(NonTransactionalResultContentView), default(Command),
                BindingMode.Default, null, OnViewTransactionReceiptCommandChanged);

        public ICommand ViewTransactionReceiptCommand
        {
            get => (ICommand) GetValue(ViewTransactionReceiptCommandProperty);
            set => SetValue(ViewTransactionReceiptCommandProperty, value);
        }

        private static void OnViewTransactionReceiptCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is NonTransactionalResultContentView control)
            {
                // The command is stored before visibility is recomputed. A null command both
                // clears the command and hides the label, overriding whatever the text handler
                // last set.
                control.viewReceiptLabel.Command = (ICommand)newValue;
                // This overwrites the IsVisible chosen by
                // OnViewTransactionReceiptLabelTextChanged. Binding non-null text but no command
                // therefore hides the label if this handler runs last.
                control.viewReceiptLabel.IsVisible =  newValue != null;
            }
        }
        
        /// <summary>
        ///     Done Button Text property.
        /// </summary>
        public static readonly BindableProperty DoneButtonTextProperty =
            BindableProperty.Create(nameof(DoneButtonText), typeof(string), typeof(NonTransactionalResultContentView), null, BindingMode.Default, null, OnDoneButtonTextChanged);

        /// <summary>
        /// Unlike the try-new-login and receipt texts, a null DoneButtonText does not hide done. It
        /// only clears the text, so the control stays in the layout.
        /// </summary>
        public string DoneButtonText
        {
            get => (string) GetValue(DoneButtonTextProperty);
            set => SetValue(DoneButtonTextProperty, value);
        }

        private static void OnDoneButtonTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is NonTransactionalResultContentView control)
            {
                control.done.Text = newValue?.ToString();
            }
        }

        /// <summary>
        ///     Done Command property.
        /// </summary>
        public static readonly BindableProperty DoneCommandProperty =
            BindableProperty.Create(nameof(DoneCommand), typeof(ICommand), typeof(NonTransactionalResultContentView), default(Command),
                BindingMode.Default, null, OnDoneCommandChanged);

        /// <summary>
        /// The default given at registration is default(Command), which is null. Because callbacks
        /// fire only on a real change, done keeps whatever Command the XAML gave it until a
        /// non-null value is bound.
        /// </summary>
        public ICommand DoneCommand
        {
            get => (ICommand) GetValue(DoneCommandProperty);
            set => SetValue(DoneCommandProperty, value);
        }

        /// <summary>
        /// The done button runs the command itself when clicked.
        /// </summary>
        private static void OnDoneCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is NonTransactionalResultContentView control)
            {
                // Passing null removes the command, leaving done with none.
                control.done.Command = (ICommand) newValue;
            }
        }
        #endregion
        
        /// <summary>
        /// Builds the controls declared in the XAML. Each button runs the command that its
        /// property's change handler hands it.
        /// </summary>
        public NonTransactionalResultContentView()
        {
            // Creates the named child fields that every change handler above writes to. The
            // handlers dereference those fields without a null check, so they rely on this call
            // having already run.
            InitializeComponent();
        }
    }
}
