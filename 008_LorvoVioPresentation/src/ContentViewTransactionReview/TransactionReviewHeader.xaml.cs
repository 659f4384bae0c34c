/*
 * Shows a transaction review header made of two instruction texts and a money amount, which is
 * split into a formatted number and its currency code. Each bindable property has a static change
 * callback that checks the object is a header and pushes the new value into a named child view.
 * The two instruction properties bind one time, while the amount binds one way, so later amount
 * changes keep reaching the views.
 */
using System.CodeDom.Compiler;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Obsato.DotNetStandard.DataTypes;

namespace LorvoVio.Presentation.ContentViewTransactionReview
{
    public partial class TransactionReviewHeader : ContentView
    {
        #region Bindable Properties

        /// <summary>
        /// With OneTime binding, a bound instruction is read once when the binding applies, and the
        /// callback copies that value, or null, into instructionView.
        /// </summary>
        public static readonly BindableProperty InstructionProperty = BindableProperty.Create(
           nameof(Instruction), typeof(string), typeof(TransactionReviewHeader), null, BindingMode.OneTime, null, OnInstructionChanged);

        public string Instruction
        {
            get => (string)GetValue(InstructionProperty);
            set => SetValue(InstructionProperty, value);
        }

        private static void OnInstructionChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is TransactionReviewHeader transactionSuccess) 
                transactionSuccess.instructionView.Text = newValue?.ToString(); 
        }

        public static readonly BindableProperty InstructionPrimaryProperty = BindableProperty.Create(
            nameof(InstructionPrimary), typeof(string), typeof(TransactionReviewHeader), null, BindingMode.OneTime, null, OnInstructionSubChanged);

        public string InstructionPrimary
        {
            get => (string)GetValue(InstructionPrimaryProperty);
            set => SetValue(InstructionPrimaryProperty, value);
        }

        /// <summary>
        /// Despite its name, this is the callback for InstructionPrimaryProperty and writes into
        /// instructionPrimaryView.
        /// </summary>
        private static void OnInstructionSubChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is TransactionReviewHeader transactionSuccess)
                transactionSuccess.instructionPrimaryView.Text = newValue?.ToString();
        }

        public static readonly BindableProperty AmountProperty = BindableProperty.Create(
           nameof(Amount), typeof(Money), typeof(TransactionReviewHeader), null, BindingMode.OneWay, null, OnAmountChanged);

        public Money Amount
        {
            get => (Money)GetValue(AmountProperty);
            set => SetValue(AmountProperty, value);
        }

        private static void OnAmountChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Passes control to ProcessAmountChanged, which reads Amount again instead of using
            // newValue.
            if (bindable is TransactionReviewHeader transactionSuccess)
                transactionSuccess.ProcessAmountChanged();
        }
        #endregion

        public TransactionReviewHeader()
        {
            // Creates the named child views that every change callback writes into.
            InitializeComponent();
        }

        private void ProcessAmountChanged()
        {
            // A null Amount clears both views to empty strings; otherwise the number is formatted
            // for its currency code without a symbol, and the code goes separately into
            // currencyView.
            this.amountView.Text = Amount != null ? CultureAwareFormatter.FormatCurrencyWithoutSymbol(Amount.Code, Amount.Amount) : string.Empty;
            this.currencyView.Text = Amount != null ? Amount.Code.ToString() : string.Empty;
        }

    }
}
