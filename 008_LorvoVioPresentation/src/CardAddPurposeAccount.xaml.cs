/*
 * Lays out a card whose icon, goal text, frame style and goal-text style are bindable properties.
 * Each change callback copies the new value onto a child built by InitializeComponent (iconAdd,
 * addGoal or frame), so page bindings reach the inner controls. The constructor applies default
 * styles from application resources, keyed by the runtime type name; later FrameStyle or
 * AddGoalStyle assignments replace them.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Xamarin.Forms.BindableProperty;

namespace LorvoVio.Presentation
{

    public partial class CardAddPurposeAccount : ContentView
    {

        public static BindableProperty IconAddProperty = Create(nameof(IconAdd), typeof(ImageSource), typeof(CardAddPurposeAccount), null, BindingMode.OneWay, null, OnIconAddChanged);

        protected static string CommandPropertyName = "Command";

        /// <summary>
        /// Command has no change callback, so setting it only stores the value on this view;
        /// nothing here passes it to a child.
        /// </summary>
        public static readonly BindableProperty CommandProperty = Create(CommandPropertyName, typeof(ICommand), typeof(CardAddPurposeAccount), default(ICommand), BindingMode.OneWay);

        public static readonly BindableProperty FrameStyleProperty = Create(nameof(FrameStyle), typeof(Style), typeof(CardAddPurposeAccount), null, BindingMode.Default, null, OnFrameStyleChanged);

        public static readonly BindableProperty AddGoalProperty = Create(nameof(AddGoal), typeof(string), typeof(CardAddPurposeAccount), null, BindingMode.Default, null, OnAddGoalChanged);

        public static readonly BindableProperty AddGoalStyleProperty = Create(nameof(AddGoalStyle), typeof(Style), typeof(CardAddPurposeAccount), null, BindingMode.Default, null, OnAddGoalStyleChanged);

        public ImageSource IconAdd
        {
            get => (ImageSource)GetValue(IconAddProperty);
            set => SetValue(IconAddProperty, value);
        }

        private static void OnIconAddChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // The callback acts only on a non-null image, so setting IconAdd back to null leaves
            // the last image shown.
            if (bindable is CardAddPurposeAccount account && newValue is ImageSource img)
            {
                account.iconAdd.Source = img;
            }
        }

        public string AddGoal
        {
            get => (string)GetValue(AddGoalProperty);
            set => SetValue(AddGoalProperty, value);
        }

        private static void OnAddGoalChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CardAddPurposeAccount account)
            {
                // A null AddGoal clears the label text, unlike the icon and style callbacks, which
                // ignore null.
                account.addGoal.Text = newValue?.ToString();
            }
        }

        public Style AddGoalStyle
        {
            get => (Style)GetValue(AddGoalStyleProperty);
            set => SetValue(AddGoalStyleProperty, value);
        }

        private static void OnAddGoalStyleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CardAddPurposeAccount account && newValue is Style style)
            {
                account.addGoal.Style = style;
            }
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }


        public Style FrameStyle
        {
            get => (Style)GetValue(FrameStyleProperty);
            set => SetValue(FrameStyleProperty, value);
        }

        private static void OnFrameStyleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CardAddPurposeAccount account && newValue is Style style)
            {
                account.frame.Style = style;
            }
        }

        public CardAddPurposeAccount()
        {
            // Must run first, because it creates frame and addGoal, which the resource lookups
            // below assign to.
            InitializeComponent();
            // The key is built from the runtime type name, so for this class it is
            // "CardAddPurposeAccountFrameStyle", while a subclass looks up its own name plus the
            // suffix.
            if (Application.Current.Resources.TryGetValue($"{GetType().Name}FrameStyle", out object style))
            {
                // A resource under that key that is not a Style becomes null through the as cast
                // and clears the frame style.
                frame.Style = style as Style;
            }
            if (Application.Current.Resources.TryGetValue($"{GetType().Name}AddGoal", out object goalStyle))
            {
                addGoal.Style = goalStyle as Style;
            }
        }
    }
}
