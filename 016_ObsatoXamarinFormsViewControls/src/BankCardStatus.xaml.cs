/*
 * Small status badge view that exposes frame colour, icon and name as bindable properties for its
 * XAML to bind to. Its constructor applies an optional application-level style, keyed by the
 * runtime class name plus "Label", to the status label.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Obsato.Xamarin.Forms.View.Controls
{
	public partial class BankCardStatus : ContentView
	{
		public static readonly BindableProperty FrameColorProperty =
			BindableProperty.Create("FrameColor", typeof(Color), typeof(BankCardStatus), null);
		public static readonly BindableProperty StatusIconProperty =
			BindableProperty.Create("StatusIcon", typeof(ImageSource), typeof(BankCardStatus), null);
		public static readonly BindableProperty StatusNameProperty =
			BindableProperty.Create("StatusName", typeof(string), typeof(BankCardStatus), null);
		
		public Color FrameColor
		{
			get { return (Color)GetValue(FrameColorProperty); }
			set { SetValue(FrameColorProperty, value); }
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

		public BankCardStatus()
		{
			InitializeComponent();

			// For this class the key is "BankCardStatusLabel"; it is read once at construction and
			// requires Application.Current, and a missing key leaves the XAML style in place.
			if (Application.Current.Resources.TryGetValue($"{GetType().Name}Label", out object resource))
			{
				BankCardStatusLabel.Style = resource as Style;
			}
		}
	}
}
