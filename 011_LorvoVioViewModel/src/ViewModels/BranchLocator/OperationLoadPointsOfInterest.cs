using System;
using System.Threading;
using System.Threading.Tasks;
using LorvoVio.Model.PointOfInterest;
using LorvoVio.Presentation.Executables;
using Xamarin.Essentials;

namespace LorvoVio.ViewModel.ViewModels.BranchLocator
{
    /// <summary>
    /// Finds the phone's location and asks the bank for the branches and ATMs around it. When
    /// the phone refuses its location, nothing is asked: the page tells the user why.
    /// </summary>
    public class OperationLoadPointsOfInterest : OperationBaseAsynchronous
    {
        private readonly BranchLocatorViewModel _viewModel;
        private readonly PointsOfInterest _pointsOfInterest;

        public OperationLoadPointsOfInterest(BranchLocatorViewModel viewModel, PointsOfInterest pointsOfInterest)
        {
            _viewModel = viewModel;
            _pointsOfInterest = pointsOfInterest;
        }

        public override async Task ExecuteImplementationAsync()
        {
            Location location;
            try
            {
                location = await Geolocation.GetLocationAsync(new GeolocationRequest(GeolocationAccuracy.Medium), CancellationToken.None);
            }
            catch (PermissionException)
            {
                return;
            }

            _viewModel.CenterPosition = Tuple.Create(location.Latitude, location.Longitude);
            await _pointsOfInterest.GetPointsOfInterest(location.Latitude, location.Longitude);
            _viewModel.ShowPointsOfInterest();
        }
    }
}
