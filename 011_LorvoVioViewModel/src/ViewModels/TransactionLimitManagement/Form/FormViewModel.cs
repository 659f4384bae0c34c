/*
 * Backs the transaction limit management screen. Initialize runs OperationInitialize, which loads
 * the account holder's limits, builds one list item per limit and calls AddFormFieldToForm. That
 * method registers each item's daily and per-transaction fields with the form and subscribes to
 * their changes. When a non-empty field's value or validity changes, its handler compares the
 * amount with the current limit. A changed amount gets minimum and maximum range checks from that
 * limit's bounds, and an amount equal to the current limit has them removed. Two dictionaries
 * track which range checks sit on which field, so they are replaced rather than stacked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.Model.TransactionLimitManagement;
using LorvoVio.Presentation;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionLimitManagement.Form
{
    [MenuNavigation("TXNLMTMGMT")]
    public class FormViewModel : MvxViewModel
    {
        /// <summary>
        /// Null until OperationInitialize finds at least one limit; both handlers iterate it on
        /// every change.
        /// </summary>
        private List<ListItemTransactionLimit> _transactionLimitItems;
        private bool _canUpdateLimit;
        private bool _isNotificationMessageControlActive;
        private string _notificationMessage;
        private string _currentLimitOutsideOfPermittedAmountNotificationMessage;
        /// <summary>
        /// Keyed by field instance, each holding the single minimum check this view model last
        /// attached to that field. Daily and per-transaction fields are separate keys, so their
        /// entries never collide.
        /// </summary>
        private readonly Dictionary<FormField, FormFieldValidationDoubleMinimum> _minimumValidations = new Dictionary<FormField, FormFieldValidationDoubleMinimum>();
        /// <summary>
        /// Same bookkeeping for the maximum checks.
        /// </summary>
        private readonly Dictionary<FormField, FormFieldValidationDoubleMaximum> _maximumValidations = new Dictionary<FormField, FormFieldValidationDoubleMaximum>();

        /// <summary>
        /// Receives the fields added by AddFormFieldToForm.
        /// </summary>
        public Obsato.DotNetStandard.ViewModel.Input.Form Form { get; }

        public List<ListItemTransactionLimit> TransactionLimitItems
        {
            get => _transactionLimitItems;
            set => SetProperty(ref _transactionLimitItems, value);
        }

        public bool CanUpdateLimit
        {
            get => _canUpdateLimit;
            set => SetProperty(ref _canUpdateLimit, value);
        }

        public bool IsNotificationMessageControlActive
        {
            get => _isNotificationMessageControlActive;
            set => SetProperty(ref _isNotificationMessageControlActive, value);
        }

        public string NotificationMessage
        {
            get => _notificationMessage;
            set => SetProperty(ref _notificationMessage, value);
        }

        public string CurrentLimitOutsideOfPermittedAmountNotificationMessage
        {
            get => _currentLimitOutsideOfPermittedAmountNotificationMessage;
            set => SetProperty(ref _currentLimitOutsideOfPermittedAmountNotificationMessage, value);
        }

        /// <summary>
        /// Created here but filled only when OperationInitialize awaits Initiate, so its data is
        /// not ready until Initialize completes.
        /// </summary>
        internal AccountHolderTransactionLimit AccountHolderTransactionLimit { get; }

        public ICommand UpdateTransactionLimitCommand { get; }
        
        public FormViewModel(IMvxNavigationService navigationService)
        {
            // Logged on construction, before Initialize loads any limits.
            StateViewModel.Analytics.LogFlowStart(Flow.TransactionLimit);
            AccountHolderTransactionLimit = new AccountHolderTransactionLimit();
            Form = new Obsato.DotNetStandard.ViewModel.Input.Form();
            UpdateTransactionLimitCommand = new CommandUpdateTransactionLimit(this, navigationService);
        }

        /// <summary>
        /// base.Initialize completes before the limits load; items and messages are filled only
        /// after the operation's awaited work returns.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();
            var operationInitialize = new OperationInitialize(this);
            await operationInitialize.ExecuteImplementationAsync();
        }
        
        /// <summary>
        /// A null TransactionLimitItems throws here; OperationInitialize calls this only after
        /// building a non-empty list. Calling it again would subscribe each handler a second time,
        /// so every change would be processed twice.
        /// </summary>
        internal void AddFormFieldToForm()
        {
            foreach (var listItemTransaction in TransactionLimitItems)
            {
                Form.AddField(listItemTransaction.DailyMaximumAmount);
                listItemTransaction.DailyMaximumAmount.PropertyChanged += OnDailyMaximumAmount_PropertyChanged;
                Form.AddField(listItemTransaction.MaximumAmountPerTransaction);
                listItemTransaction.MaximumAmountPerTransaction.PropertyChanged += OnMaximumAmountPerTransaction_PropertyChanged;
            }
        }
        
        /// <summary>
        /// Finds the list item that owns the changed field by reference, converts its text to money
        /// in the current daily limit's currency and compares that with the current daily amount.
        /// Example: with a current limit of 1000, a field showing the same amount removes the range
        /// checks, while typing 2500 attaches minimum and maximum checks built from
        /// DailyLimit.Minimum and DailyLimit.Maximum.
        /// </summary>
        private void OnDailyMaximumAmount_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs on both Value and IsValid notifications. An empty field is skipped, which
            // leaves any earlier range checks in place and leaves the blank to the Required
            // validation.
            if (e.PropertyName == nameof(FormField.IsValid) || e.PropertyName == nameof(FormField.Value))
            {
                if (!String.IsNullOrEmpty(((FormField) sender).GetValueAsString()))
                {
                    foreach (var listItemTransaction in TransactionLimitItems)
                    {
                        if (listItemTransaction.DailyMaximumAmount == (FormField) sender)
                        {
                            var valueFormatted = MoneyConverter.ToMoney(listItemTransaction.TransactionLimit.DailyLimit.Current.Code, ((FormField) sender).GetValueAsString());
                            if (listItemTransaction.TransactionLimit.DailyLimit.Current.Amount !=
                                (valueFormatted.Amount))
                            {
                                // The message states the allowed range: with bounds of 100 and
                                // 5000, the resource text is followed by "100", the localised
                                // "and" and "5,000", formatted for the current culture without
                                // decimals.
                                var invalidMessage = TransactionsViewModelResources.TransactionLimitAmountValidationMessage +
                                                     " " + CultureAwareFormatter.FormatNumberLocalisedNoDecimals(listItemTransaction.TransactionLimit.DailyLimit.Minimum.Amount) +
                                                     " " + ViewModelResources.AndText + " " + CultureAwareFormatter
                                                         .FormatNumberLocalisedNoDecimals(listItemTransaction.TransactionLimit.DailyLimit.Maximum.Amount);

                                //Remove validation if exists and add new one.
                                if (_minimumValidations.TryGetValue(listItemTransaction.DailyMaximumAmount, out var previousMinimum))
                                    listItemTransaction.DailyMaximumAmount.RemoveValidation(previousMinimum);
                                // The decimal bound is converted to double for the validation
                                // type, and the previous check has already been removed, so
                                // repeated edits leave a single minimum check on the field.
                                var formFieldValidationDoubleMinimum = new FormFieldValidationDoubleMinimum(
                                    decimal.ToDouble(listItemTransaction.TransactionLimit.DailyLimit.Minimum.Amount),
                                    invalidMessage ?? "");
                                listItemTransaction.DailyMaximumAmount.AddValidation(
                                    formFieldValidationDoubleMinimum);
                                // Stored so the next change, or a return to the current value, can
                                // find and remove this exact instance.
                                _minimumValidations[listItemTransaction.DailyMaximumAmount] = formFieldValidationDoubleMinimum;
                                
                                // Same replace-then-store step for the maximum bound, sharing the
                                // message so both checks report the full range.
                                if (_maximumValidations.TryGetValue(listItemTransaction.DailyMaximumAmount, out var previousMaximum))
                                    listItemTransaction.DailyMaximumAmount.RemoveValidation(previousMaximum);
                                var fieldValidationDoubleMaximum = new FormFieldValidationDoubleMaximum(
                                    decimal.ToDouble(listItemTransaction.TransactionLimit.DailyLimit.Maximum.Amount),
                                    invalidMessage ?? "");
                                listItemTransaction.DailyMaximumAmount.AddValidation(fieldValidationDoubleMaximum);
                                _maximumValidations[listItemTransaction.DailyMaximumAmount] = fieldValidationDoubleMaximum;
                            }
                            else
                            {
                                // An amount equal to the current limit is accepted without range
                                // checks, so a current limit that is already outside the permitted
                                // bounds is not flagged by them.
                                if (_minimumValidations.TryGetValue(listItemTransaction.DailyMaximumAmount, out var previousMinimum))
                                    listItemTransaction.DailyMaximumAmount.RemoveValidation(previousMinimum);
                                if (_maximumValidations.TryGetValue(listItemTransaction.DailyMaximumAmount, out var previousMaximum))
                                    listItemTransaction.DailyMaximumAmount.RemoveValidation(previousMaximum);
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Same logic as the daily handler, applied to the per-transaction field against
        /// TransactLimit bounds. Each field keeps its own stored min/max references, so one
        /// field's changes never remove the other field's validations.
        /// </summary>
        private void OnMaximumAmountPerTransaction_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FormField.IsValid) || e.PropertyName == nameof(FormField.Value))
            {
                // As in the daily handler, blank input is left to the Required validation.
                if (!String.IsNullOrEmpty(((FormField) sender).GetValueAsString()))
                {
                    foreach (var listItemTransaction in TransactionLimitItems)
                    {
                        if (listItemTransaction.MaximumAmountPerTransaction == (FormField) sender)
                        {
                            // Uses TransactLimit's currency and current amount, not the daily
                            // ones.
                            var valueFormatted = MoneyConverter.ToMoney(listItemTransaction.TransactionLimit.TransactLimit.Current.Code, ((FormField) sender).GetValueAsString());
                            if (listItemTransaction.TransactionLimit.TransactLimit.Current.Amount !=
                                (valueFormatted.Amount))
                            {
                                var invalidMessage = TransactionsViewModelResources.TransactionLimitAmountValidationMessage +
                                                     " " +
                                                     CultureAwareFormatter.FormatNumberLocalisedNoDecimals(listItemTransaction.TransactionLimit.TransactLimit.Minimum.Amount) +
                                                     " " + ViewModelResources.AndText + " " +
                                                     CultureAwareFormatter.FormatNumberLocalisedNoDecimals(listItemTransaction.TransactionLimit.TransactLimit.Maximum.Amount);

                                //Remove validation if exists and add new one.
                                if (_minimumValidations.TryGetValue(listItemTransaction.MaximumAmountPerTransaction, out var previousMinimum))
                                    listItemTransaction.MaximumAmountPerTransaction.RemoveValidation(previousMinimum);
                                var formFieldValidationDoubleMinimum =  new FormFieldValidationDoubleMinimum(
                                        decimal.ToDouble(listItemTransaction.TransactionLimit.TransactLimit.Minimum.Amount),
                                        invalidMessage ?? "");
                                listItemTransaction.MaximumAmountPerTransaction.AddValidation(
                                    formFieldValidationDoubleMinimum);
                                _minimumValidations[listItemTransaction.MaximumAmountPerTransaction] = formFieldValidationDoubleMinimum;
                                
                                if (_maximumValidations.TryGetValue(listItemTransaction.MaximumAmountPerTransaction, out var previousMaximum))
                                    listItemTransaction.MaximumAmountPerTransaction.RemoveValidation(previousMaximum);
                                var fieldValidationDoubleMaximum =  new FormFieldValidationDoubleMaximum(
                                        decimal.ToDouble(listItemTransaction.TransactionLimit.TransactLimit.Maximum.Amount),
                                        invalidMessage ?? "");
                                listItemTransaction.MaximumAmountPerTransaction.AddValidation(fieldValidationDoubleMaximum);
                                _maximumValidations[listItemTransaction.MaximumAmountPerTransaction] = fieldValidationDoubleMaximum;
                            }
                            else
                            {
                                // Returning to the current per-transaction limit removes only this
                                // field's range checks; the cross-field rule linking it to the
                                // daily field stays attached.
                                if (_minimumValidations.TryGetValue(listItemTransaction.MaximumAmountPerTransaction, out var previousMinimum))
                                    listItemTransaction.MaximumAmountPerTransaction.RemoveValidation(previousMinimum);
                                if (_maximumValidations.TryGetValue(listItemTransaction.MaximumAmountPerTransaction, out var previousMaximum))
                                    listItemTransaction.MaximumAmountPerTransaction.RemoveValidation(previousMaximum);
                            }
                        }
                    }
                }
            }
        }
    }
}
