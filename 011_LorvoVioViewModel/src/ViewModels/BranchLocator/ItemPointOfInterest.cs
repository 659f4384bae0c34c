using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using ModelPointOfInterestType = LorvoVio.Model.PointOfInterest.PointOfInterestType;

namespace LorvoVio.ViewModel.ViewModels.BranchLocator
{
    /// <summary>
    /// A branch or ATM as the locator lists and pins it, and as its detail shows it: the opening
    /// hours one line a day ("Monday - Friday: 08:30 - 16:00"), and the services.
    /// </summary>
    public class ItemPointOfInterest
    {
        public ItemPointOfInterest(Model.PointOfInterest.PointOfInterest pointOfInterest, int index, ICommand openMapCommand)
        {
            Name = pointOfInterest.Name;
            Address = pointOfInterest.Address;
            Index = index;
            Type = pointOfInterest.Type switch
            {
                ModelPointOfInterestType.ATM => PointOfInterestType.ATM,
                ModelPointOfInterestType.Branch => PointOfInterestType.Branch,
                _ => PointOfInterestType.NotAvailable
            };
            Latitude = pointOfInterest.Latitude;
            Longitude = pointOfInterest.Longitude;
            OpenHours = pointOfInterest.OpenHours?.Select(day => $"{day.Key}: {day.Value}").ToList() ?? new List<string>();
            Services = pointOfInterest.Services?.ToList() ?? new List<string>();
            OpenMapCommand = openMapCommand;
        }

        public string Name { get; }

        public string Address { get; }

        /// <summary>
        /// The place in the list, which picks the item's colour.
        /// </summary>
        public int Index { get; }

        public PointOfInterestType Type { get; }

        public double Latitude { get; }

        public double Longitude { get; }

        public List<string> OpenHours { get; }

        public List<string> Services { get; }

        /// <summary>
        /// Opens the phone's maps at the place, for directions.
        /// </summary>
        public ICommand OpenMapCommand { get; }
    }
}
