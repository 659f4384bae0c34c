/*
 * Exposes nine string properties, Item1Label through Item9Label, that a page can bind or set, and
 * pushes each new value into the Text of the matching element Item1 to Item9 created by
 * InitializeComponent. Every property follows the same pattern: a BindableProperty registration, a
 * CLR wrapper over GetValue and SetValue, and a static change callback that finds the owning
 * AccountHeader and copies the string across. The labels are written only from the property side,
 * and the change callbacks are the only path from the properties to the elements.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.Presentation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountHeader : ContentView
    {
        #region Label Item1Label

        /// <summary>
        /// Registered with a null default and TwoWay as the default binding mode, so a binding that
        /// gives no explicit Mode also pushes changes back to its source; the change callback runs
        /// only when the stored value actually differs from the old one.
        /// </summary>
        public static BindableProperty Item1LabelProperty =
            BindableProperty.Create(nameof(Item1Label), typeof(string), typeof(AccountHeader), default(string), BindingMode.TwoWay,
                null, OnItem1LabelChanged);

        /// <summary>
        /// Wrapper used from code and XAML; values go through the bindable property system, so
        /// setting it has the same effect as a binding update and triggers the same callback.
        /// </summary>
        public string Item1Label
        {
            get => (string)GetValue(Item1LabelProperty);
            set => SetValue(Item1LabelProperty, value);
        }

        /// <summary>
        /// Static because BindableProperty.Create needs the delegate at registration time; the
        /// instance is recovered from the bindable argument.
        /// </summary>
        private static void OnItem1LabelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Setting the property to null fails the string pattern, so the element keeps its
            // previous text instead of being cleared; an empty string does clear it.
            if (bindable is AccountHeader control && newValue is string value)
            {
                // Item1 is assigned by InitializeComponent, so this line relies on the constructor
                // having finished before the first change arrives.
                control.Item1.Text = value;
            }
        }

        #endregion
        
        #region Label Item2Label

        /// <summary>
        /// Same TwoWay, null-default registration as the first label, feeding element Item2 through
        /// OnItem2LabelChanged.
        /// </summary>
        public static BindableProperty Item2LabelProperty =
            BindableProperty.Create(nameof(Item2Label), typeof(string), typeof(AccountHeader), default(string), BindingMode.TwoWay,
                null, OnItem2LabelChanged);

        public string Item2Label
        {
            get => (string)GetValue(Item2LabelProperty);
            set => SetValue(Item2LabelProperty, value);
        }

        private static void OnItem2LabelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is AccountHeader control && newValue is string value)
            {
                control.Item2.Text = value;
            }
        }

        #endregion
        
        #region Label Item3Label

        /// <summary>
        /// Same registration pattern, feeding element Item3; null values leave its text unchanged.
        /// </summary>
        public static BindableProperty Item3LabelProperty =
            BindableProperty.Create(nameof(Item3Label), typeof(string), typeof(AccountHeader), default(string), BindingMode.TwoWay,
                null, OnItem3LabelChanged);

        public string Item3Label
        {
            get => (string)GetValue(Item3LabelProperty);
            set => SetValue(Item3LabelProperty, value);
        }

        private static void OnItem3LabelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is AccountHeader control && newValue is string value)
            {
                control.Item3.Text = value;
            }
        }

        #endregion
        
        #region Label Item4Label

        /// <summary>
        /// Same registration pattern, feeding element Item4 through its own callback.
        /// </summary>
        public static BindableProperty Item4LabelProperty =
            BindableProperty.Create(nameof(Item4Label), typeof(string), typeof(AccountHeader), default(string), BindingMode.TwoWay,
                null, OnItem4LabelChanged);

        public string Item4Label
        {
            get => (string)GetValue(Item4LabelProperty);
            set => SetValue(Item4LabelProperty, value);
        }

        private static void OnItem4LabelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is AccountHeader control && newValue is string value)
            {
                control.Item4.Text = value;
            }
        }

        #endregion
        
        #region Label Item5Label

        /// <summary>
        /// Same registration pattern, feeding element Item5; only non-null strings reach it.
        /// </summary>
        public static BindableProperty Item5LabelProperty =
            BindableProperty.Create(nameof(Item5Label), typeof(string), typeof(AccountHeader), default(string), BindingMode.TwoWay,
                null, OnItem5LabelChanged);

        public string Item5Label
        {
            get => (string)GetValue(Item5LabelProperty);
            set => SetValue(Item5LabelProperty, value);
        }

        private static void OnItem5LabelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is AccountHeader control && newValue is string value)
            {
                control.Item5.Text = value;
            }
        }

        #endregion
        
        #region Label Item6Label

        /// <summary>
        /// Same registration pattern, feeding element Item6 through OnItem6LabelChanged.
        /// </summary>
        public static BindableProperty Item6LabelProperty =
            BindableProperty.Create(nameof(Item6Label), typeof(string), typeof(AccountHeader), default(string), BindingMode.TwoWay,
                null, OnItem6LabelChanged);

        public string Item6Label
        {
            get => (string)GetValue(Item6LabelProperty);
            set => SetValue(Item6LabelProperty, value);
        }

        private static void OnItem6LabelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is AccountHeader control && newValue is string value)
            {
                control.Item6.Text = value;
            }
        }

        #endregion
        
        #region Label Item7Label

        /// <summary>
        /// Same registration pattern, feeding element Item7; null values leave its text unchanged.
        /// </summary>
        public static BindableProperty Item7LabelProperty =
            BindableProperty.Create(nameof(Item7Label), typeof(string), typeof(AccountHeader), default(string), BindingMode.TwoWay,
                null, OnItem7LabelChanged);

        public string Item7Label
        {
            get => (string)GetValue(Item7LabelProperty);
            set => SetValue(Item7LabelProperty, value);
        }

        private static void OnItem7LabelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is AccountHeader control && newValue is string value)
            {
                control.Item7.Text = value;
            }
        }

        #endregion
        
        #region Label Item8Label

        /// <summary>
        /// Same registration pattern, feeding element Item8 through its own callback.
        /// </summary>
        public static BindableProperty Item8LabelProperty =
            BindableProperty.Create(nameof(Item8Label), typeof(string), typeof(AccountHeader), default(string), BindingMode.TwoWay,
                null, OnItem8LabelChanged);

        public string Item8Label
        {
            get => (string)GetValue(Item8LabelProperty);
            set => SetValue(Item8LabelProperty, value);
        }

        private static void OnItem8LabelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is AccountHeader control && newValue is string value)
            {
                control.Item8.Text = value;
            }
        }

        #endregion
        
        #region Label Item9Label

        /// <summary>
        /// Same registration pattern, feeding element Item9, the last of the nine labels.
        /// </summary>
        public static BindableProperty Item9LabelProperty =
            BindableProperty.Create(nameof(Item9Label), typeof(string), typeof(AccountHeader), default(string), BindingMode.TwoWay,
                null, OnItem9LabelChanged);

        public string Item9Label
        {
            get => (string)GetValue(Item9LabelProperty);
            set => SetValue(Item9LabelProperty, value);
        }

        private static void OnItem9LabelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is AccountHeader control && newValue is string value)
            {
                control.Item9.Text = value;
            }
        }

        #endregion
        
        /// <summary>
        /// InitializeComponent creates the Item1 to Item9 elements; until it has run, any change
        /// callback would find them unset.
        /// </summary>
        public AccountHeader()
        {
            InitializeComponent();
        }
    }
}
