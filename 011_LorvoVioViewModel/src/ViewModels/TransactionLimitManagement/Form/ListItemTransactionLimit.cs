/*
 * Turns one TransactionLimit into a pair of editable amount fields, daily and per-transaction,
 * plus display text showing each field's permitted range. Each field starts with the current limit
 * formatted without decimals and carries a required-value check. The constructor links the two
 * fields with the cross-field daily and per-transaction rules, so each field is revalidated when
 * the other changes.
 */
using System;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using Obsato.DotNetStandard;
using LorvoVio.Model.TransactionLimitManagement;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard;

namespace LorvoVio.ViewModel.ViewModels.TransactionLimitManagement.Form
{
    public class ListItemTransactionLimit
    {
        public string TransactionType { get; private set; }
        public string TransactionLabel { get; private set; }
        /// <summary>
        /// Set each time a field is generated, so it ends up holding the symbol for TransactLimit's
        /// current currency, replacing the daily one.
        /// </summary>
        public string CurrencySymbol { get; private set; }
        /// <summary>
        /// Display text such as "Minimum: 100 - Maximum: 5,000", built from the resource labels and
        /// culture-formatted amounts.
        /// </summary>
        public string MinimumMaximumDailyAmount { get; private set; }
        public string MinimumMaximumAmountPerTransaction { get; private set; }
        public bool CanUpdateLimit { get; private set; }

        public FormField DailyMaximumAmount { get; private set; }
        public FormField MaximumAmountPerTransaction { get; private set; }
        public TransactionLimit TransactionLimit { get; private set; }

        /// <summary>
        /// Assigned by AddMinimumAmountValidation and AddMaximumAmountValidation, which write to
        /// their listItem argument rather than to the instance they are called on.
        /// </summary>
        public FormFieldValidation FormFieldValidationDoubleMinimum { get; private set; }
        public FormFieldValidation FormFieldValidationDoubleMaximum { get; private set; }

        public ListItemTransactionLimit(TransactionLimit transactionLimit, bool canUpdateLimit)
        {
            TransactionType = transactionLimit.Type;
            TransactionLabel = transactionLimit.Name;
            CanUpdateLimit = canUpdateLimit;
            TransactionLimit = transactionLimit;
            DailyMaximumAmount = GenerateTransactionLimitFormField(transactionLimit.DailyLimit);
            MinimumMaximumDailyAmount = TransactionsViewModelResources.TransactionLimitAmountMinimum + ": " + CultureAwareFormatter.FormatNumberLocalisedNoDecimals(transactionLimit.DailyLimit.Minimum.Amount) +
                                        " - " + TransactionsViewModelResources.TransactionLimitAmountMaximum + ": " + CultureAwareFormatter.FormatNumberLocalisedNoDecimals(transactionLimit.DailyLimit.Maximum.Amount);

            MaximumAmountPerTransaction = GenerateTransactionLimitFormField(transactionLimit.TransactLimit);
            MinimumMaximumAmountPerTransaction = TransactionsViewModelResources.TransactionLimitAmountMinimum + ": " +
                                                 CultureAwareFormatter.FormatNumberLocalisedNoDecimals(transactionLimit.TransactLimit.Minimum.Amount) +
                                                 " - " + TransactionsViewModelResources.TransactionLimitAmountMaximum + ": " +
                                                 CultureAwareFormatter.FormatNumberLocalisedNoDecimals(transactionLimit.TransactLimit.Maximum.Amount);

            // The cross-field rules are added only after both fields exist, because each rule
            // subscribes to the other field in its constructor.
            DailyMaximumAmount.AddValidation(new FormFieldValidationDailyLimit(MaximumAmountPerTransaction,
                TransactionsViewModelResources
                    .TransactionLimitDailyLimtValidationMessage));
            MaximumAmountPerTransaction.AddValidation(new FormFieldValidationMaxTransactionLimit(DailyMaximumAmount, TransactionsViewModelResources
                .TransactionLimitTransactLimitValidationMessage));
        }

        internal void AddMinimumAmountValidation(ListItemTransactionLimit listItem, FormFieldValidation formFieldValidationDoubleMinimum)
        {
            listItem.FormFieldValidationDoubleMinimum = formFieldValidationDoubleMinimum;
        }
        
        internal void AddMaximumAmountValidation(ListItemTransactionLimit listItem, FormFieldValidation formFieldValidationDoubleMaximum)
        {
            listItem.FormFieldValidationDoubleMaximum = formFieldValidationDoubleMaximum;
        }
        
        private FormField GenerateTransactionLimitFormField(LimitDetail transactionLimit)
        {
            CurrencySymbol = CurrencySymbols.GetFromCode(transactionLimit.Current.Code);
            var currentAmount = CultureAwareFormatter.FormatNumberLocalisedNoDecimals(transactionLimit.Current.Amount);

            // The value is the current amount formatted without decimals, for example 1000 shown
            // as "1,000" in an English culture; the view model later converts this text back when
            // comparing it with the current limit.
            var transactionLimitFormField = new FormField(string.Empty, null)
            {
                Value = currentAmount
            };
            // Blank input fails this check, while the cross-field and range rules let blank values
            // pass.
            transactionLimitFormField.AddValidation(new FormFieldValidationRequired(TransactionPayCreditCard.Resources.AmountRequiredValidationText));

            return transactionLimitFormField;
        }
    }
}
