/*
 * Extends the closed goal card with four lines inserted into the inherited details column, and
 * drives the inherited progress bar from ProgressBarProgress. The value properties are typed
 * object, so a binding can pass a Money, a DateTime or anything else. ToText turns such a value
 * into text. The balance goes through ShowCurrentBalance instead, which splits a Money into a
 * currency label and an amount label so the two can be styled apart. Each style property copies
 * its value straight onto the matching label.
 */
using System;
using Obsato.DotNetStandard.DataTypes;
using Xamarin.Forms;

namespace LorvoVio.Presentation
{
    /// <summary>
    /// The card of an open savings goal: what the closed card shows, plus a line of description,
    /// the balance saved with its currency, the goal's date, the standing instruction amount and
    /// the progress towards the goal. Money shows as currency code and amount; a date as a short
    /// date; any other value as its own text.
    /// </summary>
    public class CardPurposeAccount : CardClosedPurposeAccount
    {
        public static readonly BindableProperty GoalDescriptionProperty = BindableProperty.Create(nameof(GoalDescription), typeof(string), typeof(CardPurposeAccount),
            propertyChanged: (b, o, n) => ((CardPurposeAccount)b)._goalDescription.Text = (string)n);
        public static readonly BindableProperty GoalDescriptionStyleProperty = BindableProperty.Create(nameof(GoalDescriptionStyle), typeof(Style), typeof(CardPurposeAccount),
            propertyChanged: (b, o, n) => ((CardPurposeAccount)b)._goalDescription.Style = (Style)n);
        /// <summary>
        /// The balance is the one value routed through ShowCurrentBalance rather than ToText,
        /// because it fills two labels instead of one.
        /// </summary>
        public static readonly BindableProperty CurrentBalanceProperty = BindableProperty.Create(nameof(CurrentBalance), typeof(object), typeof(CardPurposeAccount),
            propertyChanged: (b, o, n) => ((CardPurposeAccount)b).ShowCurrentBalance(n));
        public static readonly BindableProperty CurrentBalanceStyleProperty = BindableProperty.Create(nameof(CurrentBalanceStyle), typeof(Style), typeof(CardPurposeAccount),
            propertyChanged: (b, o, n) => ((CardPurposeAccount)b)._currentBalance.Style = (Style)n);
        public static readonly BindableProperty CurrencyStyleProperty = BindableProperty.Create(nameof(CurrencyStyle), typeof(Style), typeof(CardPurposeAccount),
            propertyChanged: (b, o, n) => ((CardPurposeAccount)b)._currency.Style = (Style)n);
        /// <summary>
        /// GoalDate and TotalSIAmount both go through ToText, so either accepts a Money, a DateTime
        /// or any other object. A Money here shows its code and amount together in a single label.
        /// </summary>
        public static readonly BindableProperty GoalDateProperty = BindableProperty.Create(nameof(GoalDate), typeof(object), typeof(CardPurposeAccount),
            propertyChanged: (b, o, n) => ((CardPurposeAccount)b)._goalDate.Text = ToText(n));
        public static readonly BindableProperty GoalDateStyleProperty = BindableProperty.Create(nameof(GoalDateStyle), typeof(Style), typeof(CardPurposeAccount),
            propertyChanged: (b, o, n) => ((CardPurposeAccount)b)._goalDate.Style = (Style)n);
        public static readonly BindableProperty TotalSIAmountProperty = BindableProperty.Create(nameof(TotalSIAmount), typeof(object), typeof(CardPurposeAccount),
            propertyChanged: (b, o, n) => ((CardPurposeAccount)b)._totalSIAmount.Text = ToText(n));
        public static readonly BindableProperty TotalSIAmountStyleProperty = BindableProperty.Create(nameof(TotalSIAmountStyle), typeof(Style), typeof(CardPurposeAccount),
            propertyChanged: (b, o, n) => ((CardPurposeAccount)b)._totalSIAmount.Style = (Style)n);
        /// <summary>
        /// The default of 0 matches the constructor's reset of the bar. Binding 0 raises no change
        /// and so leaves the bar where the constructor put it.
        /// </summary>
        public static readonly BindableProperty ProgressBarProgressProperty = BindableProperty.Create(nameof(ProgressBarProgress), typeof(double), typeof(CardPurposeAccount), 0d,
            propertyChanged: (b, o, n) => ((CardPurposeAccount)b).ProgressBar.Progress = (double)n);

        private readonly Label _goalDescription = new Label();
        /// <summary>
        /// Aligned to the bottom so that, when CurrencyStyle and CurrentBalanceStyle differ in
        /// size, the currency code lines up with the bottom of the amount beside it.
        /// </summary>
        private readonly Label _currency = new Label { VerticalTextAlignment = TextAlignment.End };
        private readonly Label _currentBalance = new Label();
        private readonly Label _goalDate = new Label();
        private readonly Label _totalSIAmount = new Label();

        public string GoalDescription { get => (string)GetValue(GoalDescriptionProperty); set => SetValue(GoalDescriptionProperty, value); }

        public Style GoalDescriptionStyle { get => (Style)GetValue(GoalDescriptionStyleProperty); set => SetValue(GoalDescriptionStyleProperty, value); }

        public object CurrentBalance { get => GetValue(CurrentBalanceProperty); set => SetValue(CurrentBalanceProperty, value); }

        public Style CurrentBalanceStyle { get => (Style)GetValue(CurrentBalanceStyleProperty); set => SetValue(CurrentBalanceStyleProperty, value); }

        public Style CurrencyStyle { get => (Style)GetValue(CurrencyStyleProperty); set => SetValue(CurrencyStyleProperty, value); }

        public object GoalDate { get => GetValue(GoalDateProperty); set => SetValue(GoalDateProperty, value); }

        public Style GoalDateStyle { get => (Style)GetValue(GoalDateStyleProperty); set => SetValue(GoalDateStyleProperty, value); }

        public object TotalSIAmount { get => GetValue(TotalSIAmountProperty); set => SetValue(TotalSIAmountProperty, value); }

        public Style TotalSIAmountStyle { get => (Style)GetValue(TotalSIAmountStyleProperty); set => SetValue(TotalSIAmountStyleProperty, value); }

        public double ProgressBarProgress { get => (double)GetValue(ProgressBarProgressProperty); set => SetValue(ProgressBarProgressProperty, value); }

        public CardPurposeAccount()
        {
            // The base constructor fills the bar for a closed goal. An open goal starts empty and
            // only moves once ProgressBarProgress changes.
            ProgressBar.Progress = 0;
            // The indices depend on the base constructor leaving the title at 0 and the status row
            // at 1. The final order is title, description, currency-and-balance row, goal date,
            // standing instruction amount, then the status row at index 5.
            Details.Children.Insert(1, _goalDescription);
            Details.Children.Insert(2, new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 4, Children = { _currency, _currentBalance } });
            Details.Children.Insert(3, _goalDate);
            Details.Children.Insert(4, _totalSIAmount);
        }

        /// <summary>
        /// For a Money, the code goes to the currency label and the symbol-free formatted amount to
        /// the balance label. For example, a KES amount shows "KES" and the formatted figure side
        /// by side. Any other value clears the currency label and is shown through ToText.
        /// </summary>
        private void ShowCurrentBalance(object balance)
        {
            if (balance is Money money)
            {
                _currency.Text = money.Code.ToString();
                _currentBalance.Text = CultureAwareFormatter.FormatCurrencyWithoutSymbol(money);
            }
            else
            {
                // Cleared so that an earlier Money's code is not left standing beside a value that
                // has no currency.
                _currency.Text = null;
                // Via ToText, a DateTime shows as a short date, and a null clears the balance
                // label.
                _currentBalance.Text = ToText(balance);
            }
        }

        /// <summary>
        /// Shared by the goal date, the standing instruction amount and the non-Money balance.
        /// Money and dates use CultureAwareFormatter, so their text follows the device culture.
        /// </summary>
        private static string ToText(object value)
        {
            switch (value)
            {
                case Money money:
                    // Code and amount in one string, unlike the balance, which splits them over
                    // two labels.
                    return $"{money.Code} {CultureAwareFormatter.FormatCurrencyWithoutSymbol(money)}";
                case DateTime date:
                    return CultureAwareFormatter.FormatDateTimeToShortDateString(date);
                default:
                    // A null value gives null, which empties the label rather than showing any
                    // text.
                    return value?.ToString();
            }
        }
    }
}
