// Stand-in for Xamarin.Forms.Maps' Map: a view of a region of the earth with pins on it. Pins are
// added directly or made from ItemsSource with ItemTemplate; the host draws the map.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace Xamarin.Forms.Maps
{
    public class Map : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(Map), null, propertyChanged: OnItemsSourceChanged);

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(Map), null, propertyChanged: (bindable, oldValue, newValue) => ((Map)bindable).CreatePinsFromItems());

        private readonly PinCollection _pins;

        public Map()
        {
            _pins = new PinCollection(this);
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public IList<Pin> Pins => _pins;

        /// <summary>
        /// The region shown; null until the map is first moved.
        /// </summary>
        public MapSpan VisibleRegion { get; private set; }

        public void MoveToRegion(MapSpan mapSpan)
        {
            VisibleRegion = mapSpan;
            OnPropertyChanged(nameof(VisibleRegion));
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var map = (Map)bindable;
            if (oldValue is INotifyCollectionChanged oldItems)
            {
                oldItems.CollectionChanged -= map.OnItemsChanged;
            }

            if (newValue is INotifyCollectionChanged newItems)
            {
                newItems.CollectionChanged += map.OnItemsChanged;
            }

            map.CreatePinsFromItems();
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CreatePinsFromItems();
        }

        /// <summary>
        /// One pin per item, made by the template with the item as its binding context; the pins
        /// are made anew whenever the items or the template change.
        /// </summary>
        private void CreatePinsFromItems()
        {
            _pins.Clear();
            if (ItemsSource == null || ItemTemplate == null)
            {
                return;
            }

            foreach (var item in ItemsSource.Cast<object>().ToList())
            {
                var pin = (Pin)ItemTemplate.CreateContent();
                pin.BindingContext = item;
                _pins.Add(pin);
            }
        }
    }

    /// <summary>
    /// The pins are the map's children, so they find the page's resources and handlers.
    /// </summary>
    internal sealed class PinCollection : ObservableCollection<Pin>
    {
        private readonly Map _map;

        internal PinCollection(Map map)
        {
            _map = map;
        }

        protected override void InsertItem(int index, Pin item)
        {
            item.Parent = _map;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, Pin item)
        {
            this[index].Parent = null;
            item.Parent = _map;
            base.SetItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var pin in this)
            {
                pin.Parent = null;
            }

            base.ClearItems();
        }
    }
}
