/*
 * View model holding an amount field and its currency, notifying bindings through SetField
 * whenever a value changes.
 */
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.ViewModel;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.Presentation
{
    public class BillerAmountViewModel : NotifyPropertyChanged
	{
		FormField _formFieldAmount;
		CurrencyCode _currencyCode;
		string _currencySymbol;
		string _exactPaymentOptionMessage;

		public FormField FormFieldAmount {
			get => _formFieldAmount;
			set => SetField (ref _formFieldAmount, value);
		}

		public CurrencyCode CurrencyCode {
			get => _currencyCode;
			set {
				SetField (ref _currencyCode, value);
				// Every CurrencyCode assignment also refreshes CurrencySymbol, whose setter is
				// private, so the symbol follows the code.
				CurrencySymbol = CurrencySymbols.GetFromCode (_currencyCode);
			}
		}

		public string CurrencySymbol {
			get => _currencySymbol;
			private set => SetField (ref _currencySymbol, value);
		}

		public string ExactPaymentOptionMessage {
			get => _exactPaymentOptionMessage;
			set => SetField (ref _exactPaymentOptionMessage, value);
		}

		/// <summary>
		/// Set only in the constructor, so it cannot change after creation.
		/// </summary>
		public bool ExcludeDecimalPoint { get; }

		/// <summary>
		/// exactPaymentOptionMessage is null when omitted.
		/// </summary>
		public BillerAmountViewModel(FormField amountFormField, CurrencyCode currencyCode, bool excludeDecimalPoint, string exactPaymentOptionMessage  = null)
		{
			FormFieldAmount = amountFormField;
			CurrencyCode = currencyCode;
            ExcludeDecimalPoint = excludeDecimalPoint;
			ExactPaymentOptionMessage = exactPaymentOptionMessage;
		}
	}
}
