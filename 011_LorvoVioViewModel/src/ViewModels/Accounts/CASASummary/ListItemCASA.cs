using System;
using System.Collections.Generic;
using LorvoVio.Model;
using Obsato.DotNetStandard.DataTypes;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CASASummary
{
    /// <summary>
    /// One posting of a current or savings account as its transactions list shows it: money in
    /// (a credit) or money out, with its amount unsigned.
    /// </summary>
    public class ListItemCASA
    {
        public AccountActivity AccountActivity { get; }
        public string Description => AccountActivity.Description;
        public string ReferenceNumber => AccountActivity.ReferenceNumber;
        public bool IsCredit => AccountActivity.CreditAmount != null;
        public Money Amount => AccountActivity.CreditAmount ?? AccountActivity.DebitAmount;
        public string AmountCurrencySymbol => Amount == null ? null : CurrencySymbols.GetFromCode(Amount.Code);

        public ListItemCASA(AccountActivity accountActivity)
        {
            AccountActivity = accountActivity;
        }
    }

    /// <summary>
    /// The postings of one day, under its date.
    /// </summary>
    public class ListItemCASAGroup : List<ListItemCASA>
    {
        public string Label { get; }

        public ListItemCASAGroup(DateTime? day, IEnumerable<ListItemCASA> items) : base(items)
        {
            Label = day.HasValue ? CultureAwareFormatter.FormatDate(day.Value) : string.Empty;
        }
    }
}
