/*
 * Edits a TransactionsFilter through three selection indices and four form fields. Prepare unpacks
 * the incoming filter: each enum is cast to an int index into its list of labels, and a null date
 * range becomes -1. ChosenFilter reverses this: it casts each index back to its enum and drops the
 * dates or amounts that the selections make irrelevant. These casts are the only link between the
 * label lists and the enums, so the lists must stay in enum order. Both commands are built in the
 * constructor with a reference to this view model.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CASASummary
{
    /// <summary>
    /// Chooses how an account's transactions are narrowed: money in or out, a date range (none
    /// chosen: all, or two dates) and an amount from, up to, or between two amounts. It opens with
    /// the filter applied and returns the one chosen.
    /// </summary>
    public class TransactionsFilterViewModel : MvxViewModel<TransactionsFilter, TransactionsFilter>
    {
        private int _selectedTransactionFilterIndex;
        /// <summary>
        /// Starts at -1, so before Prepare runs, or when the incoming filter has no date range,
        /// ChosenFilter yields a null DateRange.
        /// </summary>
        private int _selectedDateRangeIndex = -1;
        private int _selectedAmountFilterIndex;

        /// <summary>
        /// Kept only so that it can be copied into the filter ChosenFilter returns.
        /// </summary>
        public CurrencyCode CurrencyCode { get; private set; }

        public string CurrencySymbol { get; private set; }

        /// <summary>
        /// In the order of TransactionFilterType, as the other two lists in theirs.
        /// </summary>
        public List<string> TransactionFilterTypes { get; } = new List<string>
        {
            Resources.TransactionsFilterTransactionFilterTypeAll,
            Resources.TransactionsFilterTransactionFilterTypeInward,
            Resources.TransactionsFilterTransactionFilterTypeOutward
        };

        /// <summary>
        /// The custom entry's position must equal the integer value of DateRangeFilterType.Custom,
        /// or ChosenFilter drops the chosen dates.
        /// </summary>
        public List<string> DateRangeFilterTypes { get; } = new List<string>
        {
            Resources.TransactionsFilterDateRangeFilterTypeThirtyDays,
            Resources.TransactionsFilterDateRangeFilterTypeSixtyDays,
            Resources.TransactionsFilterDateRangeFilterTypeNinetyDays,
            Resources.TransactionsFilterDateRangeFilterTypeCustom
        };

        /// <summary>
        /// Positions are cast to AmountFilterType, and the Minimum and Maximum positions decide
        /// which amount ChosenFilter discards.
        /// </summary>
        public List<string> AmountFilterTypes { get; } = new List<string>
        {
            Resources.TransactionsFilterAmountFilterTypeMinimum,
            Resources.TransactionsFilterAmountFilterTypeMaximum,
            Resources.TransactionsFilterAmountFilterTypeRange
        };

        public int SelectedTransactionFilterIndex { get => _selectedTransactionFilterIndex; set => SetProperty(ref _selectedTransactionFilterIndex, value); }

        /// <summary>
        /// -1 while no date range is chosen.
        /// </summary>
        public int SelectedDateRangeIndex { get => _selectedDateRangeIndex; set => SetProperty(ref _selectedDateRangeIndex, value); }

        public int SelectedAmountFilterIndex { get => _selectedAmountFilterIndex; set => SetProperty(ref _selectedAmountFilterIndex, value); }

        public FormField StartDate { get; } = new FormField();

        public FormField EndDate { get; } = new FormField();

        public FormField MinAmount { get; } = new FormField();

        public FormField MaxAmount { get; } = new FormField();

        public ICommand ClearFilterCommand { get; }

        public ICommand ApplyFilterCommand { get; }

        public TransactionsFilterViewModel(IMvxNavigationService navigationService)
        {
            // Both dates are required. The end-date check is given the StartDate field itself
            // rather than a copied value.
            StartDate.AddValidation(new FormFieldValidationRequired(Resources.TransactionsFilterStartDateRequiredMessage));
            EndDate.AddValidation(new FormFieldValidationRequired(Resources.TransactionsFilterEndDateRequiredMessage));
            EndDate.AddValidation(new FormFieldValidationDateLargerThan(StartDate, Resources.TransactionsFilterEndDateLargerThanFromDateMessage));
            ClearFilterCommand = new CommandClearFilter(this);
            ApplyFilterCommand = new CommandApplyFilter(this, navigationService);
        }

        /// <summary>
        /// Called with the navigation parameter before the screen shows. Every field is filled
        /// whatever the selections, so a value that the selection does not use still sits in its
        /// field; ChosenFilter is what drops it.
        /// </summary>
        public override void Prepare(TransactionsFilter parameter)
        {
            CurrencyCode = parameter.CurrencyCode;
            CurrencySymbol = CurrencySymbols.GetFromCode(parameter.CurrencyCode);
            SelectedTransactionFilterIndex = (int)parameter.TransactionType;
            // For example, a null DateRange gives -1, and a set value gives its integer, which
            // indexes DateRangeFilterTypes.
            SelectedDateRangeIndex = parameter.DateRange.HasValue ? (int)parameter.DateRange.Value : -1;
            SelectedAmountFilterIndex = (int)parameter.AmountType;
            StartDate.SetValueSafe(parameter.StartDate);
            EndDate.SetValueSafe(parameter.EndDate);
            MinAmount.SetValueSafe(parameter.MinAmount);
            MaxAmount.SetValueSafe(parameter.MaxAmount);
        }

        /// <summary>
        /// The filter as chosen: the dates only for a range of dates, and the amounts only where
        /// the amount filter shows them.
        /// </summary>
        internal TransactionsFilter ChosenFilter()
        {
            var amountType = (AmountFilterType)SelectedAmountFilterIndex;
            // Any non-negative index is cast as it is, with no bounds check against the enum; only
            // -1 means no range.
            var dateRange = SelectedDateRangeIndex >= 0 ? (DateRangeFilterType?)SelectedDateRangeIndex : null;
            // For example, Minimum keeps MinAmount and nulls MaxAmount, and Maximum does the
            // reverse; any other amount type keeps both. A range other than Custom sends both
            // dates as null.
            return new TransactionsFilter
            {
                CurrencyCode = CurrencyCode,
                TransactionType = (TransactionFilterType)SelectedTransactionFilterIndex,
                DateRange = dateRange,
                StartDate = dateRange == DateRangeFilterType.Custom ? (DateTime?)StartDate.Value : null,
                EndDate = dateRange == DateRangeFilterType.Custom ? (DateTime?)EndDate.Value : null,
                AmountType = amountType,
                MinAmount = amountType == AmountFilterType.Maximum ? null : MinAmount.GetValueAsString(),
                MaxAmount = amountType == AmountFilterType.Minimum ? null : MaxAmount.GetValueAsString()
            };
        }
    }
}
