using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    /// <summary>
    /// Tabs with a header row of titles and the selected tab's content below. The first tab is
    /// selected when the control joins a page; tapping a title selects its tab. A tab's
    /// OnFirstTimeVisibleCommand runs once, the first time the tab shows with a command it can run.
    /// </summary>
    public class TabControl : ContentView
    {
        /// <summary>
        /// Starts as an empty list that XAML and code add tabs to. The tabs are read when the
        /// control joins its parent, and again whenever a new list is set.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(List<Tab>), typeof(TabControl), null,
                propertyChanged: (bindable, oldValue, newValue) => ((TabControl)bindable).CreateTabs(),
                defaultValueCreator: bindable => new List<Tab>());

        /// <summary>
        /// The style of each title in the header row (a Label). The selected title is in the
        /// "Selected" visual state, the others in "Normal".
        /// </summary>
        public static readonly BindableProperty TabHeaderItemStyleProperty =
            BindableProperty.Create(nameof(TabHeaderItemStyle), typeof(Style), typeof(TabControl), null,
                propertyChanged: (bindable, oldValue, newValue) => ((TabControl)bindable).StyleHeaders());

        private readonly Grid _headers = new Grid { ColumnSpacing = 0 };
        private readonly ContentView _tabContent = new ContentView();
        private readonly List<Tab> _tabs = new List<Tab>();
        private int _selectedIndex = -1;

        public TabControl()
        {
            Content = new StackLayout
            {
                Spacing = 0,
                Children = { _headers, _tabContent }
            };
        }

        public List<Tab> ItemsSource
        {
            get => (List<Tab>)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public Style TabHeaderItemStyle
        {
            get => (Style)GetValue(TabHeaderItemStyleProperty);
            set => SetValue(TabHeaderItemStyleProperty, value);
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (Parent != null && !_tabs.SequenceEqual(ItemsSource ?? new List<Tab>()))
            {
                CreateTabs();
            }
        }

        /// <summary>
        /// The tabs are not in the element tree, so they get the control's binding context here.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var tab in _tabs)
            {
                SetInheritedBindingContext(tab, BindingContext);
            }
        }

        private void CreateTabs()
        {
            foreach (var tab in _tabs)
            {
                tab.PropertyChanged -= OnTabPropertyChanged;
            }

            _tabs.Clear();
            _tabs.AddRange(ItemsSource ?? new List<Tab>());
            _headers.Children.Clear();
            _headers.ColumnDefinitions.Clear();
            _selectedIndex = -1;
            _tabContent.Content = null;

            for (var index = 0; index < _tabs.Count; index++)
            {
                var tab = _tabs[index];
                SetInheritedBindingContext(tab, BindingContext);
                tab.PropertyChanged += OnTabPropertyChanged;

                var header = new Label { HorizontalTextAlignment = TextAlignment.Center };
                header.SetBinding(Label.TextProperty, new Binding(nameof(Tab.Title), source: tab));
                var tabIndex = index;
                var tap = new TapGestureRecognizer();
                tap.Tapped += (sender, e) => SelectTab(tabIndex);
                header.GestureRecognizers.Add(tap);

                _headers.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                _headers.Children.Add(header, index, 0);
            }

            StyleHeaders();
            if (_tabs.Count > 0)
            {
                SelectTab(0);
            }
        }

        private void SelectTab(int index)
        {
            _selectedIndex = index;
            _tabContent.Content = _tabs[index].Content;
            StyleHeaders();
            RunFirstTimeVisibleCommand(_tabs[index]);
        }

        private void StyleHeaders()
        {
            for (var index = 0; index < _headers.Children.Count; index++)
            {
                var header = _headers.Children[index];
                header.Style = TabHeaderItemStyle;
                VisualStateManager.GoToState(header, index == _selectedIndex ? "Selected" : "Normal");
            }
        }

        /// <summary>
        /// A command that is not bound yet, or cannot run yet, is tried again when it changes.
        /// </summary>
        private static void RunFirstTimeVisibleCommand(Tab tab)
        {
            var command = tab.OnFirstTimeVisibleCommand;
            if (!tab.OnFirstTimeVisibleExecuted && command != null && command.CanExecute(null))
            {
                tab.OnFirstTimeVisibleExecuted = true;
                command.Execute(null);
            }
        }

        private void OnTabPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Tab.OnFirstTimeVisibleCommand) && _selectedIndex >= 0 && sender == _tabs[_selectedIndex])
            {
                RunFirstTimeVisibleCommand((Tab)sender);
            }
        }
    }
}
