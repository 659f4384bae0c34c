/*
 * Shows a map of branch points, centers it on the device location the first time the page appears,
 * and drives a search bottom sheet whose position is kept as a vertical translation. The view
 * model's point-of-interest interaction is bound one way onto PoiSelectedInteraction, and each
 * request closes the sheet, centers the map on that point and selects its pin. Tapping a pin's
 * info window fills a second, two-third-screen sheet with details and shows it. Location lookups
 * go through CenterMap, which replaces the cancellation token before each request and, on a
 * permission failure, offers to close the page and open the app settings.
 */
using LorvoVio.View.Resources;
using LorvoVio.ViewModel.ViewModels.BranchLocator;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Forms.Views;
using MvvmCross.ViewModels;
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace LorvoVio.View.Views.BranchLocator
{
    public partial class BranchLocatorPage : MvxContentPage<BranchLocatorViewModel>
    {
        private IMvxInteraction<ItemPointOfInterest> _poiSelectedInteraction;
        private readonly Obsato.Xamarin.Forms.View.Controls.BottomSheet _branchDetailBottomSheet;
        private CancellationTokenSource _cancellationTokenSource;
        private CancellationToken _cancellationToken;
        private bool _hasAppeared;
        private bool _bottomSheetOpen;
        /// <summary>
        /// Resting translation of the search sheet, set when a pan completes or an open or dismiss
        /// starts; on non-Android platforms it is the base that a pan's cumulative TotalY is added
        /// to.
        /// </summary>
        private double _bottomSheetY;

        public IMvxInteraction<ItemPointOfInterest> PoiSelectedInteraction
        {
            get => _poiSelectedInteraction;
            // Unsubscribes the previous interaction before subscribing the new one, so a replaced
            // interaction no longer triggers OnInteractionRequested.
            set
            {
                if (_poiSelectedInteraction is not null)
                {
                    _poiSelectedInteraction.Requested -= OnInteractionRequested;
                }

                _poiSelectedInteraction = value;
                _poiSelectedInteraction.Requested += OnInteractionRequested;
            }
        }

        public BranchLocatorPage()
        {
            InitializeComponent();

            _branchDetailBottomSheet = new Obsato.Xamarin.Forms.View.Controls.BottomSheet
            {
                BottomSheetContent = new BranchDetailView(),
                ScreenPortion = Obsato.Xamarin.Forms.View.Controls.ScreenPortion.TwoThird,
            };
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Centers only on first appearance, so coming back to the page keeps the user's map
            // position.
            if (!_hasAppeared)
            {
                _hasAppeared = true;
                await CenterMap();
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            var set = this.CreateBindingSet<BranchLocatorPage, BranchLocatorViewModel>();
            set.Bind(this).For(view => view.PoiSelectedInteraction).To(viewModel => viewModel.PoiSelectedInteraction).OneWay();
            set.Apply();
        }

        private void OnSearchTapped(object sender, EventArgs e)
        {
            // Tapping search toggles the sheet between open and dismissed.
            if (!_bottomSheetOpen)
            {
                OpenBottomSheet();
                return;
            }

            DismissBottomSheet();
        }

        private void OnSearchBarFocused(object sender, Xamarin.Forms.FocusEventArgs e) => OpenBottomSheet();

        private async void OnCenterMapImageTapped(object sender, EventArgs e) => await CenterMap();

        private async void OnInfoWindowClicked(object sender, PinClickedEventArgs e)
        {
            // Pins whose binding context is not an ItemPointOfInterest are ignored.
            if (sender is Pin pin && pin.BindingContext is ItemPointOfInterest itemPoi)
            {
                // A fresh view model per tap is set before ShowAsync so the sheet shows the tapped
                // branch.
                var vm = new BranchDetailViewModel(itemPoi);
                _branchDetailBottomSheet.BottomSheetContent.BindingContext = vm;

                await _branchDetailBottomSheet.ShowAsync();
            }
        }

        private async Task CenterMap()
        {
            // Cancels a lookup still running from an earlier call, so only the latest request
            // holds a live token.
            GenerateCancelationToken();
            try
            {
                // use getlocationasync because map.MyLocationEnabled does not refresh after moving. Not very elegant and draws on the battery
                var location = await Geolocation.GetLocationAsync(new GeolocationRequest(GeolocationAccuracy.Medium), _cancellationToken);

                if (location is not null)
                {
                    Map.CenterMap(location.Latitude, location.Longitude, 20000);

                    // The map is made visible only once a location has been found.
                    Map.IsVisible = true;
                }
            }
            catch (PermissionException)
            {
                // DisplayAlert returns true when the accept button is chosen; the page is then
                // closed before the settings screen opens.
                if (await DisplayAlert(BranchLocator.Resources.LocationPermissionsAlertTitle, BranchLocator.Resources.LocationPermissionsAlertMessage, BranchLocator.Resources.LocationPermissionsAlertDone, ViewResources.AlertDialogCancelTitle))
                {
                    if (ViewModel.CloseCommand.CanExecute(null))
                    {
                        ViewModel.CloseCommand.Execute(null);
                    }

                    AppInfo.ShowSettingsUI();
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Get Location faulted: " + e.Message + " :: " + e.StackTrace);
            }
        }

        private void OnInteractionRequested(object sender, MvvmCross.Base.MvxValueEventArgs<ItemPointOfInterest> e)
        {
            // Closes the sheet first so the selected pin is not hidden behind it.
            DismissBottomSheet();
            Map.CenterMap(e.Value.Latitude, e.Value.Longitude, 20000);
            Map.IsVisible = true;
            Map.SelectPin(e.Value.Latitude, e.Value.Longitude);
        }

        private void OnPanUpdated(object sender, Xamarin.Forms.PanUpdatedEventArgs e)
        {
            switch (e.StatusType)
            {
                case Xamarin.Forms.GestureStatus.Running:
                    // On Android the base is the live TranslationY; elsewhere TotalY counts from
                    // the gesture start, so the base is the stored resting position.
                    var y = Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android ? bottomSheet.TranslationY : _bottomSheetY;
                    // Clamps between 0 and -(0.75 × Height); with Height 800 the floor is -600, so
                    // y -100 plus TotalY -700 gives -600, and plus TotalY +300 gives 0.
                    var newYCoord = Math.Max(Math.Min(0, y + e.TotalY), -Math.Abs((Height * 0.25) - Height));

                    // bug with TotalY when scrolling on android. Reset TotalY for each android tick.
                    if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
                    {
                        e = new Xamarin.Forms.PanUpdatedEventArgs(e.StatusType, e.GestureId, 0, newYCoord);
                        newYCoord = e.TotalY;
                    }

                    bottomSheet.TranslationY = newYCoord;
                    break;
                case Xamarin.Forms.GestureStatus.Completed:
                    // Stores the final position as the base for the next pan.
                    _bottomSheetY = bottomSheet.TranslationY;
                    break;
            }
        }

        private bool IsSwipeUp(double translationY)
        {
            return translationY < 0;
        }

        private double GetProportionCoordinate(double proportion)
        {
            // Converts a fraction of page height to a coordinate, e.g. 0.4 × 800 = 320.
            return proportion * Height;
        }

        private void DismissBottomSheet()
        {
            _bottomSheetOpen = false;
            SearchBar.Unfocus();

            // Min(0, -1000) is -1000 and the proportion 0 gives 0, so the sheet animates back to
            // translation 0.
            var currentY = Math.Max(Math.Min(0, -1000), -Math.Abs(GetProportionCoordinate(0)));
            bottomSheet.TranslateTo(bottomSheet.X, currentY, 450, Xamarin.Forms.Easing.SpringOut);

            _bottomSheetY = currentY;
        }

        private void OpenBottomSheet()
        {
            _bottomSheetOpen = true;
            // With Height 800 this is Max(-1000, -320) = -320, lifting the sheet by 40 percent of
            // the page; pages taller than 2500 are capped at -1000.
            var currentY = Math.Max(Math.Min(0, -1000), -Math.Abs(GetProportionCoordinate(0.4)));
            bottomSheet.TranslateTo(bottomSheet.X, currentY, 200, Xamarin.Forms.Easing.SpringIn);

            _bottomSheetY = currentY;
        }

        private void GenerateCancelationToken()
        {
            // An already cancelled source is not cancelled again, only replaced.
            if (_cancellationTokenSource is not null && !_cancellationTokenSource.IsCancellationRequested)
            {
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource = null;
            }

            _cancellationTokenSource = new CancellationTokenSource();
            // The token is kept in a field and passed to GetLocationAsync.
            _cancellationToken = _cancellationTokenSource.Token;
        }
    }
}
