/*
 * Provides a pair of cross-field rules for a transaction limit form: the daily limit must be at
 * least the per-transaction maximum, and the per-transaction maximum must be at most the daily
 * limit. Each rule subscribes to the other field's PropertyChanged and revalidates its own field
 * when that field's Value changes. This lets an error on either side appear or clear as soon as
 * the pair becomes inconsistent or consistent. DetachValidation removes that subscription.
 */
using System;
using System.ComponentModel;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.ViewModel.ViewModels.TransactionLimitManagement.Form
{
    public class FormFieldValidationDailyLimit : FormFieldValidation
    {
        private readonly FormField _transactionMaxLimit;

        public FormFieldValidationDailyLimit(FormField transactionMaxLimit, string message) : base(message)
        {
            _transactionMaxLimit = transactionMaxLimit;
            _transactionMaxLimit.PropertyChanged += OnTransactionMaxLimitPropertyChanged;
        }

        public override void DetachValidation()
        {
            _transactionMaxLimit.PropertyChanged -= OnTransactionMaxLimitPropertyChanged;
        }

        /// <summary>
        /// Passes whenever either value is not a string, is blank or does not parse as a double;
        /// only two parsed numbers are compared. Example: daily "500" against maximum "1000" fails,
        /// while "1000" against "1000" passes because equality is allowed.
        /// </summary>
        protected override bool PerformInputValidation(object formFieldValue)
        {
            if (formFieldValue is string fieldValue)
            {
                // The as-cast yields null when the other field holds a non-string value, which
                // counts as nothing to compare.
                var transactionMaxLimitFieldValue = _transactionMaxLimit.Value as string;
                if (transactionMaxLimitFieldValue != null && !String.IsNullOrWhiteSpace(fieldValue) &&
                    !String.IsNullOrWhiteSpace(transactionMaxLimitFieldValue))
                {
                    // double.TryParse uses the current culture, so values containing grouping
                    // separators must parse in that culture or the comparison is skipped and the
                    // rule passes.
                    if (double.TryParse(fieldValue, out double dailyLimitValue) &&
                        double.TryParse(transactionMaxLimitFieldValue, out double transactionMaximumValue))
                    {
                        return dailyLimitValue >= transactionMaximumValue;
                    }
                }
            }

            return true;
        }

        private void OnTransactionMaxLimitPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // By default the validation will occur when this field's value changes, but we want it to also
            // occur when the field being compared to value changes.
            if (e.PropertyName == nameof(FormField.Value))
            {
                FormFieldBeingValidated.ValidateValue(false);
            }
        }
    }

    public class FormFieldValidationMaxTransactionLimit : FormFieldValidation
    {
        private readonly FormField _dailyLimit;

        public FormFieldValidationMaxTransactionLimit(FormField dailyLimit, string message) : base(message)
        {
            _dailyLimit = dailyLimit;
            _dailyLimit.PropertyChanged += OnDailyLimitPropertyChanged;
        }

        public override void DetachValidation()
        {
            _dailyLimit.PropertyChanged -= OnDailyLimitPropertyChanged;
        }

        /// <summary>
        /// This is the daily rule mirrored, with the comparison reversed: per-transaction "1500"
        /// against daily "1000" fails and "1000" passes. Blank or unparsable input on either side
        /// passes and is left to other validations.
        /// </summary>
        protected override bool PerformInputValidation(object formFieldValue)
        {
            if (formFieldValue is string fieldValue)
            {
                var dailyLimitValue = _dailyLimit.Value as string;
                if (dailyLimitValue != null && !String.IsNullOrWhiteSpace(fieldValue) &&
                    !String.IsNullOrWhiteSpace(dailyLimitValue))
                {
                    {
                        if (double.TryParse(fieldValue, out double transactionMaximumValue) &&
                            double.TryParse(dailyLimitValue, out double dailyMaximumValue))
                        {
                            return transactionMaximumValue <= dailyMaximumValue;
                        }
                    }
                }
            }

            return true;
        }

        private void OnDailyLimitPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // By default the validation will occur when this field's value changes, but we want it to also
            // occur when the field being compared to value changes.
            if (e.PropertyName == nameof(FormField.Value))
            {
                FormFieldBeingValidated.ValidateValue(false);
            }
        }
    }
}
