/*
 * Card view for adding a saving goal; it exposes bindable properties and forwards each change to a
 * child element named in its XAML. Setting IconAdd, AddGoal, AddGoalStyle or FrameStyle runs a
 * static callback that casts the bindable back to this control and writes the new value to
 * iconAdd's Source, addGoal's Text or Style, or frame's Style. The constructor builds the child
 * tree first, then applies default styles taken from application resources by type name, which
 * later property changes can replace.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.Presentation
{
    public partial class CardAddSavingGoal : ContentView
    {
       public static BindableProperty IconAddProperty = BindableProperty.Create(nameof(IconAdd), typeof(ImageSource), typeof(CardAddSavingGoal), null, BindingMode.OneWay, null, OnIconAddChanged);


        public ImageSource IconAdd
        {
            get
            {
                return (ImageSource)GetValue(IconAddProperty);
            }
            set
            {
                SetValue(IconAddProperty, value);
            }
        }

        private static void OnIconAddChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as CardAddSavingGoal;

            // A null or non-ImageSource value fails the pattern test, so the icon keeps its
            // previous source instead of being cleared.
            if (control != null && newValue is ImageSource result)
                control.iconAdd.Source = result;
        }

        public static readonly BindableProperty AddGoalProperty = BindableProperty.Create(nameof(AddGoal), typeof(string), typeof(CardAddSavingGoal), null, BindingMode.Default, null, OnAddGoalChanged);

        public string AddGoal
        {
            get => (string)GetValue(AddGoalProperty);
            set { SetValue(AddGoalProperty, value); }
        }

        private static void OnAddGoalChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as CardAddSavingGoal;
            if (control != null)
                control.addGoal.Text = newValue?.ToString();
        }

        public static readonly BindableProperty AddGoalStyleProperty = BindableProperty.Create(nameof(AddGoalStyle), typeof(Style), typeof(CardAddSavingGoal), null, BindingMode.Default, null, OnAddGoalStyleChanged);

        public Style AddGoalStyle
        {
            get => (Style)GetValue(AddGoalStyleProperty);
            set => SetValue(AddGoalStyleProperty, value);
        }

        private static void OnAddGoalStyleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as CardAddSavingGoal;
            if (control != null && newValue is Style result)
                control.addGoal.Style = result;
        }

        protected static string CommandPropertyName = nameof(Command);

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
            propertyName: CommandPropertyName,
            returnType: typeof(ICommand),
            declaringType: typeof(CardAddSavingGoal),
            defaultValue: null
        );

        /// <summary>
        /// Has no change callback, so setting it only stores the value on this control.
        /// </summary>
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public static readonly BindableProperty FrameStyleProperty = BindableProperty.Create(nameof(FrameStyle), typeof(Style), typeof(CardAddSavingGoal), null, BindingMode.Default, null, OnFrameStyleChanged);

        public Style FrameStyle
        {
            get => (Style)GetValue(FrameStyleProperty);
            set => SetValue(FrameStyleProperty, value);
        }

        private static void OnFrameStyleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as CardAddSavingGoal;
            if (control != null && newValue is Style result)
                control.frame.Style = result;
        }
        public CardAddSavingGoal()
        {
            // Must run first, because frame and addGoal are only assigned once the XAML is loaded.
            InitializeComponent();
            // The key is built from the runtime type, so for this class it is
            // "CardAddSavingGoalFrameStyle", and a subclass looks up its own name instead.
            if (Xamarin.Forms.Application.Current.Resources.TryGetValue(GetType().Name + "FrameStyle", out var tfe))
                frame.Style = tfe as Style;
            if (Xamarin.Forms.Application.Current.Resources.TryGetValue(GetType().Name + "AddGoal", out var entryStyle))
                addGoal.Style = entryStyle as Style;
        }
    }
}
