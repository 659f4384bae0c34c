/*
 * Shows a list of bank cards in BankCardCollectionView and passes a selected card to a bound
 * command. Setting ItemsSource or CollectionHeader fires static change callbacks that copy the
 * value onto the inner collection view. ItemsSource also chooses which empty view is shown. A
 * selection is cleared before the command runs, so tapping the same card again raises a new
 * selection.
 */
using System.Collections.Generic;
using System.Windows.Input;
using LorvoVio.Presentation;
using LorvoVio.ViewModel.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ViewResources = LorvoVio.View.Resources.ViewResources;

namespace LorvoVio.View.Shared.BankCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListBankCardsView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IReadOnlyList<ListItemBankCard>), typeof(ListBankCardsView),propertyChanged: OnItemsSourceChanged, defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// OneTime mode reads the bound command once from the binding, so later changes to the
        /// source command are not picked up.
        /// </summary>
        public static readonly BindableProperty SelectionChangedCommandProperty = BindableProperty.Create(nameof(SelectionChangedCommand), typeof(ICommand), typeof(ListBankCardsView), defaultBindingMode: BindingMode.OneTime);
        public static readonly BindableProperty CollectionHeaderProperty = BindableProperty.Create(nameof(CollectionHeader), typeof(object), typeof(ListBankCardsView), propertyChanged: OnCollectionHeaderPropertyChanged, defaultBindingMode: BindingMode.OneTime);
        /// <summary>
        /// Stays null, so no empty view is shown before any source has been set.
        /// </summary>
        ContentView InitialEmptyView;
        ContentView EmptyView;

        public IReadOnlyList<ListItemBankCard> ItemsSource{ get => (IReadOnlyList<ListItemBankCard>)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value);}
        public ICommand SelectionChangedCommand { get => (ICommand)GetValue(SelectionChangedCommandProperty); set => SetValue(SelectionChangedCommandProperty, value);}
        public object CollectionHeader { get => GetValue(CollectionHeaderProperty); set =>  SetValue(CollectionHeaderProperty, value); }

        static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue){
            var view = bindable as ListBankCardsView;
            view?.ChangeItemsSource();
        }

        static void OnCollectionHeaderPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as ListBankCardsView;
            view?.UpdateCollectionHeader();
        }

        public ListBankCardsView()
        {
            InitializeComponent();
            // Each instance creates its own empty views.
            InitialEmptyView = null;
            // Shown only once a loaded list turns out to have no cards.
            EmptyView = new EmptyBankCardListView { EmptyText = ViewResources.NoDebitCardsText };
            BankCardCollectionView.EmptyView = InitialEmptyView;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Runs on every binding context change, so the iOS height request is reapplied each
            // time the context is replaced.
            if (Device.RuntimePlatform == Device.iOS)
                BankCardCollectionView.HeightRequest = DeviceDisplay.MainDisplayInfo.Height;
        }

        void ChangeItemsSource()
        {
            BankCardCollectionView.ItemsSource = ItemsSource;

            // A null source means nothing is loaded yet, so the blank initial view is used. A list
            // with Count 0 gets the "no debit cards" view. A non-empty list leaves EmptyView
            // unchanged, since it is not shown while items exist.
            if (ItemsSource == null)
                BankCardCollectionView.EmptyView = InitialEmptyView;
            else if (ItemsSource.Count == 0)
                BankCardCollectionView.EmptyView = EmptyView;
        }

        void UpdateCollectionHeader(){
            BankCardCollectionView.Header = CollectionHeader;
        }

        void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Setting SelectedItem to null below raises this event again with an empty selection,
            // and this guard ignores it.
            if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
                return;

            // CanExecute and Execute both receive the first selected card.
            if (SelectionChangedCommand != null && SelectionChangedCommand.CanExecute(e.CurrentSelection[0]))
            {
                // Cleared before Execute, so the command sees the card while the list is already
                // deselected.
                BankCardCollectionView.SelectedItem = null;
                SelectionChangedCommand.Execute(e.CurrentSelection[0]);
            }
        }
    }
}
