using System;
using System.Collections.Generic;
using Obsato.DotNetStandard.DataTypes;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CASASummary
{
    /// <summary>
    /// What a current or savings account's transactions are narrowed to: a direction, a date
    /// range (none: all on file) and amount bounds in the account's currency (empty: unbounded).
    /// </summary>
    public class TransactionsFilter
    {
        public CurrencyCode CurrencyCode { get; set; }
        public TransactionFilterType TransactionType { get; set; }
        public DateRangeFilterType? DateRange { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public AmountFilterType AmountType { get; set; }
        public string MinAmount { get; set; }
        public string MaxAmount { get; set; }

        public bool IsEmpty => Tags().Count == 0;

        /// <summary>
        /// One tag for each filter that narrows, e.g. "Money out", "30 days", "Minimum Ksh 10000".
        /// </summary>
        public List<string> Tags()
        {
            var tags = new List<string>();
            if (TransactionType == TransactionFilterType.Inward)
                tags.Add(Resources.TransactionsFilterTransactionFilterTypeInward);
            else if (TransactionType == TransactionFilterType.Outward)
                tags.Add(Resources.TransactionsFilterTransactionFilterTypeOutward);

            switch (DateRange)
            {
                case DateRangeFilterType.ThirtyDays:
                    tags.Add(Resources.TransactionFilterThirtyDays);
                    break;
                case DateRangeFilterType.SixtyDays:
                    tags.Add(Resources.TransactionFilterSixtyDays);
                    break;
                case DateRangeFilterType.NinetyDays:
                    tags.Add(Resources.TransactionFilterNinetyDays);
                    break;
                case DateRangeFilterType.Custom:
                    tags.Add($"{StartDate:dd/MM/yyyy} - {EndDate:dd/MM/yyyy}");
                    break;
            }

            if (!string.IsNullOrWhiteSpace(MinAmount))
                tags.Add($"{Resources.TransactionFilterMinimum} {CurrencySymbols.GetFromCode(CurrencyCode)} {MinAmount}");
            if (!string.IsNullOrWhiteSpace(MaxAmount))
                tags.Add($"{Resources.TransactionFilterMaximum} {CurrencySymbols.GetFromCode(CurrencyCode)} {MaxAmount}");
            return tags;
        }
    }
}
