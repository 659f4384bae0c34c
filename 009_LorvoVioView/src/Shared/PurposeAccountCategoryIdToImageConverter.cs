/*
 * Maps a goal category to the name of its image resource, for use in a Xamarin.Forms binding.
 * Convert turns the bound value into a string and parses it with Enum.TryParse. A switch then
 * returns a fixed lowercase image name for each category. Input that doesn't parse, and categories
 * with no case, both give an empty string. Only the one-way direction works, because ConvertBack
 * throws.
 */
using System;
using System.Globalization;
using LorvoVio.Model.PurposeAccount;
using Xamarin.Forms;

namespace LorvoVio.View.Shared
{
    public class PurposeAccountCategoryIdToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value gives a null string, which TryParse rejects, so a null binding returns
            // an empty string. TryParse also accepts numeric strings such as "3". A number with no
            // named member still parses, then reaches the default case.
            if(!Enum.TryParse(value?.ToString(), out GoalCategoryType goalCategoryType))
            {
                return string.Empty;
            }

            // Some image names differ from the enum names: Wedding_Dowry gives "wedding", Event
            // gives "events", Medical gives "medical_equipment" and Saving gives "savings".
            // Renaming an image asset means changing its string here.
            switch (goalCategoryType)
            {
                case GoalCategoryType.Birthday:
                    return "birthday";
                case GoalCategoryType.Wedding_Dowry:
                    return "wedding";
                case GoalCategoryType.Celebration:
                    return "celebration";
                case GoalCategoryType.Travel_Vacation:
                    return "travel_vacation";
                case GoalCategoryType.Vehicle_Transport:
                    return "vehicle_transport";
                case GoalCategoryType.Event:
                    return "events";
                case GoalCategoryType.Medical:
                    return "medical_equipment";
                case GoalCategoryType.Hobby:
                    return "hobby";
                case GoalCategoryType.Property_Accommodation:
                    return "property_accommodation";
                case GoalCategoryType.Start_Business:
                    return "start_business";
                case GoalCategoryType.Sport:
                    return "sport";
                case GoalCategoryType.Music:
                    return "music";
                case GoalCategoryType.Pets:
                    return "pets";
                case GoalCategoryType.Electronics_Gadgets:
                    return "electronics_gadgets";
                case GoalCategoryType.Health_Beauty:
                    return "health_beauty";
                case GoalCategoryType.Gifts:
                    return "gifts";
                case GoalCategoryType.Saving:
                    return "savings";
                case GoalCategoryType.School_Studies:
                    return "school_studies";
                case GoalCategoryType.Clothing_Accessories:
                    return "clothing_accessories";
                case GoalCategoryType.Agriculture_LiveStock:
                    return "agriculture_live_stock";
                case GoalCategoryType.Renovations:
                    return "renovations";
                case GoalCategoryType.Experiences:
                    return "experiences";
                case GoalCategoryType.Furniture:
                    return "furniture";
                case GoalCategoryType.Tools_Equipment:
                    return "tools_equipment";
                case GoalCategoryType.Expecting:
                    return "expecting";
                // An enum member with no case here shows no image rather than failing.
                default:
                    return string.Empty;
            }
        }


        /// <summary>
        /// Any binding that writes back from the target, such as a TwoWay binding, would throw
        /// here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
