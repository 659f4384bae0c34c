/*
 * Wraps an inner CollectionView behind bindable properties, so a page can bind a list, a template,
 * an empty-state view and a command. Changes to the items, the template or the empty view each
 * rerun ShowItems, which copies the current values onto the CollectionView. A layout change is
 * passed straight through instead. Selecting an item turns into a Command call with that item.
 * InitializeComponent in the constructor must run before any of these callbacks touch
 * CollectionView.
 */
using MvvmCross.Forms.Views;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Shared.Selectors
{
	public partial class ItemSelector:MvxContentView
	{
		/// <summary>
		/// ItemsSource is the only property here bound OneWay by default, so later changes from the
		/// view model reach ShowItems. The template, empty view and command default to OneTime.
		/// </summary>
		public static BindableProperty ItemsSourceProperty =
            BindableProperty.Create("ItemsSource", typeof(IReadOnlyList<object>), typeof(ItemSelector), defaultValue: null, propertyChanged: OnItemSourceChanged, defaultBindingMode: BindingMode.OneWay);
        public IReadOnlyList<object> ItemsSource
        {
            get { return (IReadOnlyList<object>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }


        /// <summary>
        /// Each static callback casts the bindable back to ItemSelector and does nothing for any
        /// other type.
        /// </summary>
        static void OnItemSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as ItemSelector;
            if (view != null)
            {
                view.ShowItems();
            }
        }

        /// <summary>
        /// The default is a vertical linear layout, so the callback fires only when a different
        /// value is set.
        /// </summary>
        public static readonly BindableProperty ItemsLayoutProperty =
            BindableProperty.Create("ItemsLayout", typeof(IItemsLayout), typeof(ItemSelector), LinearItemsLayout.Vertical, propertyChanged: OnItemsLayoutChanged);

        public IItemsLayout ItemsLayout
        {
            get { return (IItemsLayout)GetValue(ItemsLayoutProperty); }
            set { SetValue(ItemsLayoutProperty, value); }
        }

        static void OnItemsLayoutChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as ItemSelector;
            if (view != null)
            {
                // Only values that are an ItemsLayout are forwarded; any other IItemsLayout leaves
                // the CollectionView's layout as it was.
                if (newValue is ItemsLayout itemsLayout)
                    view.CollectionView.ItemsLayout = itemsLayout;
            }
        }

        public static BindableProperty ItemTemplateProperty =
            BindableProperty.Create("ItemTemplate", typeof(DataTemplate), typeof(ItemSelector), defaultValue: null, propertyChanged: OnItemTemplateChanged, defaultBindingMode: BindingMode.OneTime);

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        static void OnItemTemplateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as ItemSelector;
            if (view != null)
            {
                view.ShowItems();
            }
        }

        public static BindableProperty NoItemViewProperty =
            BindableProperty.Create("NoItemView", typeof(object), typeof(ItemSelector), defaultValue: null, propertyChanged: OnNoItemViewChanged, defaultBindingMode: BindingMode.OneTime);

        public object NoItemView
        {
            get { return GetValue(NoItemViewProperty); }
            set { SetValue(NoItemViewProperty, value); }
        }

        static void OnNoItemViewChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as ItemSelector;
            if (view != null)
            {
                view.ShowItems();
            }
        }

        /// <summary>
        /// Command has no change callback because it is read at each selection, so whatever value
        /// it holds at that moment is used.
        /// </summary>
        public static BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(ItemSelector), defaultValue: null, defaultBindingMode: BindingMode.OneTime);

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public ItemSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Example: with a null or empty list, only the empty view is assigned, and the template,
        /// handler and selection mode keep their earlier values. With three items, the template is
        /// applied and selection is switched to Single.
        /// </summary>
        protected virtual void ShowItems()
        {
            CollectionView.ItemsSource = ItemsSource;

            if (ItemsSource == null || ItemsSource.Count == 0)
                CollectionView.EmptyView = NoItemView;
            else if (ItemsSource.Count > 0)
            {
                CollectionView.ItemTemplate = ItemTemplate;
                //needs to set only once
                CollectionView.SelectionChanged -= CollectionView_SelectionChanged;
                CollectionView.SelectionChanged += CollectionView_SelectionChanged;
                CollectionView.SelectionMode = SelectionMode.Single;
            }
        }

        void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With no Command set, the selection still changes but no action is taken.
            if (Command != null)
            {
                // CanExecute and Execute both get the first selected item; a cleared selection
                // (count 0) runs nothing.
                if (e.CurrentSelection.Count > 0 && Command.CanExecute(e.CurrentSelection[0]))
                {
                    Command.Execute(e.CurrentSelection[0]);
                }
            }
        }
    }
}
