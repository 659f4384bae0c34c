using System.ComponentModel;

namespace LorvoVio.Model.PurposeAccount
{
    /// <summary>
    /// This Enum holds the GoalCategory Type
    /// </summary>
    public enum GoalCategoryType
    {
        /// <summary>
        /// Starts at 1, so a default of 0 is not a valid category.
        /// </summary>
        Birthday = 1,


        Wedding = 2,


        Celebration = 3,


        TravelAndVacation = 4,


        VehicleAndTransport = 5,


        Events = 6,


        Medical = 7,


        Hobby = 8,


        PropertyAndAccommodation = 9,


        StartABusiness = 10,


        Sport = 11,


        Music = 12,


        Pets = 13,


        ElectronicsAndGadgets = 14,


        HealthAndBeauty = 15,


        Gifts = 16,


        Savings = 17,


        SchoolOrStudies = 18,


        ClothingAndAccessories = 19,


        AgricultureAndLiveStock = 20,


        Renovations = 21,


        Experiences = 22,


        Furniture = 23,


        ToolsAndEquipment = 24,


        Expecting = 25
    }

    /// <summary>
    /// This Enum holds the Purpose Account Frequency Type
    /// </summary>
    public enum InstallmentFrequencyType
    {
        /// <summary>
        /// No member is 0, so an unset value is not a valid frequency.
        /// </summary>
        Monthly = 1,


        Weekly = 2
    }

    /// <summary>
    /// This Purpose Account enum holds the account status (also referred to as the "lifecycle" state of a purpose account)
    /// </summary>
    public enum PurposeAccountStatusType
    {
        /// <summary>
        /// The Description strings hold the status text, including spaces as in GOAL DATE PASSED.
        /// </summary>
        [Description("ACHIEVED")]
        Achieved = 1,


        [Description("ACTIVE")]
        Active = 2,


        [Description("GOAL DATE PASSED")]
        GoalDatePassed = 3,


        [Description("INACTIVE")]
        Inactive = 4,


        [Description("PENDING CLOSURE")]
        PendingClosure = 5,


        /// <summary>
        /// Values are explicit, so stored numbers stay stable.
        /// </summary>
        [Description("CLOSED")]
        Closed = 6
    }
}
