/*
 * Card-shaped view whose bindable properties supply the values for its XAML-defined labels, icons
 * and frames. Setting State moves the control into the visual state of that name through
 * VisualStateManager, so each state's look is declared in XAML rather than in code. At
 * construction it looks up optional application-level styles keyed by the runtime class name plus
 * a part suffix, such as "BankCardFrame", and applies each one it finds to the matching named
 * element. An app can therefore restyle the card through its resources without changing the
 * control.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Obsato.Xamarin.Forms.View.Controls
{
	public partial class BankCard : ContentView
	{
		/// <summary>
		/// TextColor defaults to black and StatusColor to transparent; the text, icon and State
		/// properties default to null.
		/// </summary>
		public static readonly BindableProperty TextColorProperty =
			BindableProperty.Create("TextColor", typeof(Color), typeof(BankCard), Color.Black);
		public static readonly BindableProperty CardNameProperty =
			BindableProperty.Create("CardName", typeof(string), typeof(BankCard), null);
		public static readonly BindableProperty CardNumberProperty =
			BindableProperty.Create("CardNumber", typeof(string), typeof(BankCard), null);
		public static readonly BindableProperty CardTypeProperty =
			BindableProperty.Create("CardType", typeof(string), typeof(BankCard), null);
		public static readonly BindableProperty ExpiryTextProperty =
			BindableProperty.Create("ExpiryText", typeof(string), typeof(BankCard), null);
		public static readonly BindableProperty ExpiryDateProperty =
			BindableProperty.Create("ExpiryDate", typeof(string), typeof(BankCard), null);
		public static readonly BindableProperty CardIconProperty =
			BindableProperty.Create("CardIcon", typeof(ImageSource), typeof(BankCard), null);
		public static readonly BindableProperty StatusColorProperty =
			BindableProperty.Create("StatusColor", typeof(Color), typeof(BankCard), Color.Transparent);
		public static readonly BindableProperty StatusIconProperty =
			BindableProperty.Create("StatusIcon", typeof(ImageSource), typeof(BankCard), null);
		public static readonly BindableProperty StatusNameProperty =
			BindableProperty.Create("StatusName", typeof(string), typeof(BankCard), null);
		/// <summary>
		/// Unlike the other properties, State has a change callback that drives the visual state.
		/// </summary>
		public static readonly BindableProperty StateProperty =
			BindableProperty.Create("State", typeof(string), typeof(BankCard), null, propertyChanged: OnStateChanged);
		public Color TextColor
		{
			get { return (Color)GetValue(TextColorProperty); }
			set { SetValue(TextColorProperty, value); }
		}
		public string CardName
		{
			get { return (string)GetValue(CardNameProperty); }
			set { SetValue(CardNameProperty, value); }
		}
		public string CardNumber
		{
			get { return (string)GetValue(CardNumberProperty); }
			set { SetValue(CardNumberProperty, value); }
		}
		public string CardType
		{
			get { return (string)GetValue(CardTypeProperty); }
			set { SetValue(CardTypeProperty, value); }
		}
		public string ExpiryText
		{
			get { return (string)GetValue(ExpiryTextProperty); }
			set { SetValue(ExpiryTextProperty, value); }
		}
		public string ExpiryDate
		{
			get { return (string)GetValue(ExpiryDateProperty); }
			set { SetValue(ExpiryDateProperty, value); }
		}
		public ImageSource CardIcon
		{
			get { return (ImageSource)GetValue(CardIconProperty); }
			set { SetValue(CardIconProperty, value); }
		}
		public Color StatusColor
		{
			get { return (Color)GetValue(StatusColorProperty); }
			set { SetValue(StatusColorProperty, value); }
		}
		public ImageSource StatusIcon
		{
			get { return (ImageSource)GetValue(StatusIconProperty); }
			set { SetValue(StatusIconProperty, value); }
		}
		public string StatusName
		{
			get { return (string)GetValue(StatusNameProperty); }
			set { SetValue(StatusNameProperty, value); }
		}
		public string State
		{
			get { return (string)GetValue(StateProperty); }
			set { SetValue(StateProperty, value); }
		}

		/// <summary>
		/// Runs when the State value changes; the new value is cast to string and used as the
		/// visual state name, e.g. setting State to "Blocked" calls GoToState(card, "Blocked").
		/// </summary>
		private static void OnStateChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var bankCard = bindable as BankCard;
			if (bankCard != null)
			{
				VisualStateManager.GoToState(bankCard, (string)newValue);
			}
		}

		/// <summary>
		/// Both visibility flags default to true, so the card type and status frame start visible
		/// unless set to false.
		/// </summary>
		public static readonly BindableProperty IsCardTypeVisibleProperty =
			BindableProperty.Create("IsCardTypeVisible", typeof(bool), typeof(BankCard), true);
		public static readonly BindableProperty IsStatusFrameVisibleProperty =
			BindableProperty.Create("IsStatusFrameVisible", typeof(bool), typeof(BankCard), true);
		public bool IsCardTypeVisible
		{
			get { return (bool)GetValue(IsCardTypeVisibleProperty); }
			set { SetValue(IsCardTypeVisibleProperty, value); }
		}
		public bool IsStatusFrameVisible
		{
			get { return (bool)GetValue(IsStatusFrameVisibleProperty); }
			set { SetValue(IsStatusFrameVisibleProperty, value); }
		}

		/// <summary>
		/// Application.Current must exist when the card is built, since every style lookup goes
		/// through its Resources.
		/// </summary>
		public BankCard()
		{
			InitializeComponent();

			// The key uses GetType().Name, the runtime type, so a subclass named GoldCard would
			// look up "GoldCardFrame" instead of "BankCardFrame"; when a key is missing, the
			// element keeps the style it got from XAML.
			if (Application.Current.Resources.TryGetValue($"{GetType().Name}Frame", out object frameStyle))
			{
				Frame.Style = frameStyle as Style;
			}
			// Lookups happen only here, so adding or replacing these resources later does not
			// restyle cards that already exist.
			if (Application.Current.Resources.TryGetValue($"{GetType().Name}NameLabel", out object nameStyle))
			{
				BankCardNameLabel.Style = nameStyle as Style;
			}
			if (Application.Current.Resources.TryGetValue($"{GetType().Name}NumberLabel", out object numberStyle))
			{
				BankCardNumberLabel.Style = numberStyle as Style;
			}
			if (Application.Current.Resources.TryGetValue($"{GetType().Name}ExpiryTextLabel", out object expireTextStyle))
			{
				BankCardExpiryTextLabel.Style = expireTextStyle as Style;
			}
			if (Application.Current.Resources.TryGetValue($"{GetType().Name}ExpiryDateLabel", out object expireDateStyle))
			{
				BankCardExpiryDateLabel.Style = expireDateStyle as Style;
			}
			// The CreditTypeLabel and CreditTypeFrame suffixes style the card-type label and the
			// frame around it.
			if (Application.Current.Resources.TryGetValue($"{GetType().Name}CreditTypeLabel", out object creditTypeLabel))
			{
				BankCardCreditTypeLabel.Style = creditTypeLabel as Style;
			}
			if (Application.Current.Resources.TryGetValue($"{GetType().Name}CreditTypeFrame", out object creditTypeFrame))
			{
				BankCardCreditTypeFrame.Style = creditTypeFrame as Style;
			}
		}
	}
}
