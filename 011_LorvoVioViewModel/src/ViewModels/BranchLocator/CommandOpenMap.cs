using System;
using System.Globalization;
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using Xamarin.Essentials;

namespace LorvoVio.ViewModel.ViewModels.BranchLocator
{
    /// <summary>
    /// Opens the phone's maps at the branch or ATM given, marked with its name.
    /// </summary>
    public class CommandOpenMap : CommandBaseAsynchronous
    {
        public CommandOpenMap() : base("")
        {
        }

        public override Task ExecuteImplementationAsync(object parameter)
        {
            var pointOfInterest = (ItemPointOfInterest)parameter;
            var position = string.Format(CultureInfo.InvariantCulture, "{0},{1}", pointOfInterest.Latitude, pointOfInterest.Longitude);
            return Launcher.OpenAsync(new Uri($"geo:{position}?q={position}({Uri.EscapeDataString(pointOfInterest.Name)})"));
        }
    }
}
