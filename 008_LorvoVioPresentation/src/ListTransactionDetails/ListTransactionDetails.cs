using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Obsato.Xamarin.Forms.View.Controls;
using Xamarin.Forms;

namespace LorvoVio.Presentation.ListTransactionDetails
{
    /// <summary>
    /// Shows a list of transaction detail rows in StackLayout, one view per row. By default a
    /// heading shows as a label, a label-value row as a ListTransactionDetailItem and a separator
    /// as a line; a subclass may put in its own StackLayout and template selector. With
    /// IsWrappedInSeparatorEnabled, a line is also drawn above the first row and below the last.
    /// </summary>
    public class ListTransactionDetails : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(IEnumerable), typeof(ListTransactionDetails), null,
            propertyChanged: (bindable, oldValue, newValue) => ((ListTransactionDetails)bindable).ShowItems());

        public static readonly BindableProperty IsWrappedInSeparatorEnabledProperty = BindableProperty.Create(
            nameof(IsWrappedInSeparatorEnabled), typeof(bool), typeof(ListTransactionDetails), true,
            propertyChanged: (bindable, oldValue, newValue) => ((ListTransactionDetails)bindable).ShowItems());

        public static readonly BindableProperty SeparatorStyleProperty = BindableProperty.Create(
            nameof(SeparatorStyle), typeof(Style), typeof(ListTransactionDetails), null);

        private StackLayout _stackLayout;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public bool IsWrappedInSeparatorEnabled
        {
            get => (bool)GetValue(IsWrappedInSeparatorEnabledProperty);
            set => SetValue(IsWrappedInSeparatorEnabledProperty, value);
        }

        /// <summary>
        /// The style of the separator lines; without one they are thin grey lines.
        /// </summary>
        public Style SeparatorStyle
        {
            get => (Style)GetValue(SeparatorStyleProperty);
            set => SetValue(SeparatorStyleProperty, value);
        }

        /// <summary>
        /// The layout that holds the rows. Setting it moves the rows there.
        /// </summary>
        public StackLayout StackLayout
        {
            get => _stackLayout;
            set
            {
                _stackLayout = value;
                ShowItems();
            }
        }

        /// <summary>
        /// Where the value of a label-value row sits in its column: at the end by default.
        /// </summary>
        protected virtual LayoutOptions ValueHorizontalOptions => LayoutOptions.EndAndExpand;

        public ListTransactionDetails()
        {
            var stackLayout = new StackLayout();
            BindableLayout.SetItemTemplateSelector(stackLayout, new DefaultTemplateSelector(this));
            Content = stackLayout;
            StackLayout = stackLayout;
        }

        private void ShowItems()
        {
            if (_stackLayout == null)
            {
                return;
            }

            IEnumerable items = ItemsSource;
            if (items != null && IsWrappedInSeparatorEnabled)
            {
                var rows = items.Cast<object>().ToList();
                if (rows.Count > 0)
                {
                    var wrapped = new List<object> { new ListItemTransactionDetailSeparator() };
                    wrapped.AddRange(rows);
                    wrapped.Add(new ListItemTransactionDetailSeparator());
                    items = wrapped;
                }
            }

            BindableLayout.SetItemsSource(_stackLayout, items);
        }

        /// <summary>
        /// Picks the view for each kind of row.
        /// </summary>
        private sealed class DefaultTemplateSelector : DataTemplateSelector
        {
            private readonly DataTemplate _item;
            private readonly DataTemplate _heading;
            private readonly DataTemplate _separator;

            public DefaultTemplateSelector(ListTransactionDetails list)
            {
                _item = new DataTemplate(() =>
                {
                    var item = new ListTransactionDetailItem { ValueHorizontalOptions = list.ValueHorizontalOptions };
                    item.SetBinding(ListTransactionDetailItem.LabelTextProperty, nameof(ListItemTransactionDetailItem.Label));
                    item.SetBinding(ListTransactionDetailItem.ValueTextProperty, nameof(ListItemTransactionDetailItem.Value));
                    return item;
                });
                _heading = new DataTemplate(() =>
                {
                    var label = new TextEmphasized();
                    label.SetBinding(Label.TextProperty, nameof(ListItemTransactionDetailHeading.Label));
                    return label;
                });
                _separator = new DataTemplate(() =>
                {
                    var line = new BoxView { HeightRequest = 1, Style = list.SeparatorStyle };
                    if (line.Style == null)
                    {
                        line.Color = Color.LightGray;
                    }
                    return line;
                });
            }

            protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
            {
                switch (item)
                {
                    case ListItemTransactionDetailHeading _:
                        return _heading;
                    case ListItemTransactionDetailSeparator _:
                        return _separator;
                    default:
                        return _item;
                }
            }
        }
    }
}
