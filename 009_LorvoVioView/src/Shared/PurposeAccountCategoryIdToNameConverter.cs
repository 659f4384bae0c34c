/*
 * Maps a goal category to its display name, using the same parse-then-switch steps as the image
 * converter. Convert turns the bound value into a string and parses it with Enum.TryParse. Each
 * matched category returns a string property from ViewResources. The text comes from ViewResources
 * rather than from the culture argument. Input that doesn't parse and categories with no case both
 * give an empty string, and ConvertBack throws.
 */
using System;
using System.Globalization;
using LorvoVio.Model.PurposeAccount;
using LorvoVio.View.Resources;
using Xamarin.Forms;

namespace LorvoVio.View.Shared
{
    public class PurposeAccountCategoryIdToNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value gives a null string, which fails to parse, so the result is empty. A
            // numeric string such as "3" parses even when no member has that value. Such a value
            // then falls to the default case.
            if(!Enum.TryParse(value?.ToString(), out GoalCategoryType goalCategoryType))
            {
                return string.Empty;
            }

            // Resource names don't always follow the enum names: Wedding_Dowry reads
            // ViewResources.Wedding, School_Studies reads SchoolOrStudies and
            // Agriculture_LiveStock reads AgricultureAndLivestock. A new category needs a case
            // here and in the image converter, or it shows blank.
            switch (goalCategoryType)
            {
                case GoalCategoryType.Birthday:
                    return ViewResources.Birthday;
                case GoalCategoryType.Wedding_Dowry:
                    return ViewResources.Wedding;
                case GoalCategoryType.Celebration:
                    return ViewResources.Celebration;
                case GoalCategoryType.Travel_Vacation:
                    return ViewResources.TravelAndVacation;
                case GoalCategoryType.Vehicle_Transport:
                    return ViewResources.VehicleAndTransport;
                case GoalCategoryType.Event:
                    return ViewResources.Event;
                case GoalCategoryType.Medical:
                    return ViewResources.Medical;
                case GoalCategoryType.Hobby:
                    return ViewResources.Hobby;
                case GoalCategoryType.Property_Accommodation:
                    return ViewResources.PropertyAndAccommodation;
                case GoalCategoryType.Start_Business:
                    return ViewResources.StartBusiness;
                case GoalCategoryType.Sport:
                    return ViewResources.Sport;
                case GoalCategoryType.Music:
                    return ViewResources.Music;
                case GoalCategoryType.Pets:
                    return ViewResources.Pets;
                case GoalCategoryType.Electronics_Gadgets:
                    return ViewResources.ElectronicsAndGadgets;
                case GoalCategoryType.Health_Beauty:
                    return ViewResources.HealthAndBeauty;
                case GoalCategoryType.Gifts:
                    return ViewResources.Gifts;
                case GoalCategoryType.Saving:
                    return ViewResources.Saving;
                case GoalCategoryType.School_Studies:
                    return ViewResources.SchoolOrStudies;
                case GoalCategoryType.Clothing_Accessories:
                    return ViewResources.ClothingAndAccessories;
                case GoalCategoryType.Agriculture_LiveStock:
                    return ViewResources.AgricultureAndLivestock;
                case GoalCategoryType.Renovations:
                    return ViewResources.Renovations;
                case GoalCategoryType.Experiences:
                    return ViewResources.Experiences;
                case GoalCategoryType.Furniture:
                    return ViewResources.Furniture;
                case GoalCategoryType.Tools_Equipment:
                    return ViewResources.ToolsAndEquipment;
                case GoalCategoryType.Expecting:
                    return ViewResources.Expecting;
                // An enum member with no case here shows an empty label rather than raising an
                // error.
                default:
                    return string.Empty;
            }
        }


        /// <summary>
        /// Only one-way bindings can use this converter; a write back from the target would throw.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
