/*
 * Turns the limits the bank returns for a card into one validated field each, and sends the
 * entered values back under the bank's ids. Prepare takes the limits action from the card.
 * Initialize runs OperationInitializeLimits with an activity indicator, and ShowLimits builds the
 * fields from Action's two lists. CommandUpdateManageLimits validates Form, then posts GetLimits
 * through Action. Each field is registered both in Form and in _identifiers, which GetLimits
 * reads.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.Model.DebitCard;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.DebitCard.ManageLimits
{
    /// <summary>
    /// The card's daily limits as the bank gives them: point-of-sale (swipe), Obsato and other
    /// banks' ATMs, and contactless (taps per day, amount per tap, amount per day). Each field
    /// starts at the current limit and takes a whole number within the limit's range; a limit the
    /// bank does not give stays null and is hidden.
    /// </summary>
    public class ManageLimitsViewModel : MvxViewModel<ParameterDebitCard>
    {
        /// <summary>
        /// Maps each field to the limit it edits; GetLimits builds the request from this map alone.
        /// </summary>
        private readonly Dictionary<FormField, TransactionLimitIdentifier> _identifiers = new Dictionary<FormField, TransactionLimitIdentifier>();

        public ManageLimitsViewModel(IMvxNavigationService navigationService)
        {
            UpdateManageLimitsCommand = new CommandUpdateManageLimits(this, navigationService);
        }

        public ParameterDebitCard Parameter { get; private set; }

        public Form Form { get; } = new Form();

        public string CurrencySymbol { get; private set; }

        public string LimitsTransactionHeaderText => Resources.LimitsTransactionHeaderText;

        public FormField SwipeDailyMaximumAmount { get; private set; }
        public string SwipeDailyMaximumAmountValue { get; private set; }

        public FormField ObsatoATMAmount { get; private set; }
        public string ObsatoATMAmountValue { get; private set; }

        public FormField NonObsatoATMAmount { get; private set; }
        public string NonObsatoATMAmountValue { get; private set; }

        public FormField MaximumTapsPerDay { get; private set; }
        public string MaximumTapsPerDayValue { get; private set; }

        public FormField MaximumAmountPerTap { get; private set; }
        public string MaximumAmountPerTapValue { get; private set; }

        public FormField TapDailyMaximumAmount { get; private set; }
        public string TapDailyMaximumAmountValue { get; private set; }

        public ICommand UpdateManageLimitsCommand { get; }

        internal DebitCardActionLimits Action { get; private set; }

        public override void Prepare(ParameterDebitCard parameter)
        {
            Parameter = parameter;
            // ShowLimits and GetLimits both read Action, so Prepare must have run before either of
            // them.
            Action = parameter.DebitCard.ManageLimits();
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await new OperationInitializeLimits(this) { ShowActivityIndicator = true }.ExecuteAsync();
        }

        /// <summary>
        /// The fields for the limits the bank gave.
        /// </summary>
        internal void ShowLimits()
        {
            string range;
            // A null list from the bank counts as empty, so none of those fields are created and
            // their properties stay null.
            foreach (var limit in Action.DebitCardTransactionLimits ?? new List<LimitDetail>())
            {
                // CurrencySymbol is overwritten for each transaction limit, so the last one's
                // currency is kept; the taps loop leaves it alone.
                CurrencySymbol = CurrencySymbols.GetFromCode(limit.Current.Code);
                // The field is created and registered before the switch, so a limit whose
                // identifier has no case here is still validated and sent, though no property
                // exposes it.
                var field = CreateField(limit.TransactionLimitIdentifier, limit.Current.Amount, limit.Minimum.Amount, limit.Maximum.Amount, out range);
                switch (limit.TransactionLimitIdentifier)
                {
                    case TransactionLimitIdentifier.DcLimitSwipe:
                        (SwipeDailyMaximumAmount, SwipeDailyMaximumAmountValue) = (field, range);
                        break;
                    case TransactionLimitIdentifier.DcLimitATMObsato:
                        (ObsatoATMAmount, ObsatoATMAmountValue) = (field, range);
                        break;
                    case TransactionLimitIdentifier.DcLimitATMNonObsato:
                        (NonObsatoATMAmount, NonObsatoATMAmountValue) = (field, range);
                        break;
                }
            }

            foreach (var limit in Action.DebitCardTapsLimit ?? new List<DebitCardTapLimit>())
            {
                // Tap limits come as plain decimals with no currency.
                var field = CreateField(limit.DebitCardLimitIdentifier, limit.Current, limit.Minimum, limit.Maximum, out range);
                switch (limit.DebitCardLimitIdentifier)
                {
                    case TransactionLimitIdentifier.DcLimitTapDailyCount:
                        (MaximumTapsPerDay, MaximumTapsPerDayValue) = (field, range);
                        break;
                    case TransactionLimitIdentifier.DcLimitTapTransaction:
                        (MaximumAmountPerTap, MaximumAmountPerTapValue) = (field, range);
                        break;
                    case TransactionLimitIdentifier.DcLimitTapDaily:
                        (TapDailyMaximumAmount, TapDailyMaximumAmountValue) = (field, range);
                        break;
                }
            }

            // The properties above have private setters that raise nothing, so one notification
            // for all of them is raised after both loops.
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// The bank's limit ids with the whole numbers entered, in the order of the fields.
        /// </summary>
        internal Dictionary<string, string> GetLimits()
        {
            // The key is the Description attribute on the enum member named by the identifier. The
            // value is the entered text parsed as a decimal, truncated toward zero to a whole
            // number and written in invariant culture. For example, 1500.75 becomes "1500".
            // decimal.Parse throws on text that is not a number, and the update command validates
            // Form before calling this.
            return _identifiers.ToDictionary(
                entry => typeof(TransactionLimitIdentifier).GetField(entry.Value.ToString()).GetCustomAttribute<DescriptionAttribute>().Description,
                entry => decimal.ToInt64(decimal.Parse(entry.Key.GetValueAsString())).ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        private FormField CreateField(TransactionLimitIdentifier identifier, decimal current, decimal minimum, decimal maximum, out string range)
        {
            // The minimum and maximum are formatted without decimals in the current culture and
            // used both for the range hint returned through range and for the error message.
            var minimumText = CultureAwareFormatter.FormatNumberLocalisedNoDecimals(minimum);
            var maximumText = CultureAwareFormatter.FormatNumberLocalisedNoDecimals(maximum);
            range = string.Format(Resources.LimitRangeText, minimumText, maximumText);
            var message = string.Format(Resources.LimitRangeValidationMessage, minimumText, maximumText);

            // The field starts with the current limit, formatted the same way, so the customer
            // edits from the present value.
            var field = new FormField(string.Empty, CultureAwareFormatter.FormatNumberLocalisedNoDecimals(current));
            field.AddValidation(new FormFieldValidationRequired(message));
            // The bounds are converted to double because the validations compare doubles.
            field.AddValidation(new FormFieldValidationDoubleMinimum(decimal.ToDouble(minimum), message));
            field.AddValidation(new FormFieldValidationDoubleMaximum(decimal.ToDouble(maximum), message));
            Form.AddField(field);
            _identifiers[field] = identifier;
            return field;
        }
    }
}
