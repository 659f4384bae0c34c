/*
 * A change to ItemsSource or NumColumns rebuilds every button, while a change to
 * SelectedFilterIndex only restyles the existing buttons. Each button's Clicked handler writes its
 * own index into SelectedFilterIndex, whose change callback then runs ShowSelection, so taps and
 * bound values take the same path. ShowSelection depends on the grid holding only buttons, in
 * ItemsSource order.
 */
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls.ButtonFilter
{
    /// <summary>
    /// A set of filter buttons, one per title in ItemsSource, laid out in NumColumns columns (all
    /// in one row when unset). One is selected at a time: tapping a button selects it, and the
    /// selected one is bold and in the "Selected" visual state.
    /// </summary>
    public class ButtonFilter : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ButtonFilter), null, propertyChanged: OnLayoutChanged);

        public static readonly BindableProperty SelectedFilterIndexProperty =
            BindableProperty.Create(nameof(SelectedFilterIndex), typeof(int), typeof(ButtonFilter), 0, BindingMode.TwoWay, propertyChanged: OnSelectedFilterIndexChanged);

        public static readonly BindableProperty NumColumnsProperty =
            BindableProperty.Create(nameof(NumColumns), typeof(int), typeof(ButtonFilter), 0, propertyChanged: OnLayoutChanged);

        private readonly Grid _grid = new Grid { ColumnSpacing = 8, RowSpacing = 8 };

        public ButtonFilter()
        {
            Content = _grid;
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public int SelectedFilterIndex
        {
            get => (int)GetValue(SelectedFilterIndexProperty);
            set => SetValue(SelectedFilterIndexProperty, value);
        }

        public int NumColumns
        {
            get => (int)GetValue(NumColumnsProperty);
            set => SetValue(NumColumnsProperty, value);
        }

        private static void OnLayoutChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ButtonFilter)bindable).CreateButtons();
        }

        private static void OnSelectedFilterIndexChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ButtonFilter)bindable).ShowSelection();
        }

        private void CreateButtons()
        {
            _grid.Children.Clear();
            _grid.ColumnDefinitions.Clear();

            var titles = ItemsSource?.Cast<object>().ToList();
            // A null or empty source leaves the grid with no buttons and no columns.
            if (titles == null || titles.Count == 0)
            {
                return;
            }

            // NumColumns of 0 or below puts every title in its own column of a single row. For
            // example, 5 titles with NumColumns 2 give 2 star columns, and index 4 lands in column
            // 0, row 2.
            var columns = NumColumns > 0 ? NumColumns : titles.Count;
            for (var column = 0; column < columns; column++)
            {
                _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            }

            for (var index = 0; index < titles.Count; index++)
            {
                var button = new Button { Text = titles[index]?.ToString() };
                // The index is copied on each pass so that each handler keeps its own index, not
                // the value the shared loop variable has after the loop.
                var buttonIndex = index;
                button.Clicked += (sender, e) => SelectedFilterIndex = buttonIndex;
                _grid.Children.Add(button, index % columns, index / columns);
            }

            // Rebuilding leaves SelectedFilterIndex unchanged, so its callback would not fire, and
            // the new buttons are styled here instead.
            ShowSelection();
        }

        private void ShowSelection()
        {
            for (var index = 0; index < _grid.Children.Count; index++)
            {
                var button = (Button)_grid.Children[index];
                // An index outside the range of buttons, such as -1, leaves every button
                // unselected.
                var isSelected = index == SelectedFilterIndex;
                button.FontAttributes = isSelected ? FontAttributes.Bold : FontAttributes.None;
                VisualStateManager.GoToState(button, isSelected ? "Selected" : "Normal");
            }
        }
    }
}
